/*
 * Three public flags tag a bonus object; Start and Update are empty.
 */
using UnityEngine;

public class BonusBehavior : MonoBehaviour
{
    public bool moneyBonus;
    public bool timeBonus;
    public bool tool;

    void Start()
    {

    }

    void Update()
    {

    }
}
