/*
 * Sets the static curPrice to startPrice on Start, and each frame writes it to priceText,
 * formatted by MoneyCutter.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyRocket : MonoBehaviour
{
    public ulong startPrice;
    public ulong priceModifier;

    public static ulong curPrice;

    public GameObject priceText;

 
    void Start()
    {
        curPrice = startPrice;
    }

    void Update()
    {
        priceText.GetComponent<Text>().text = "$" + MoneyCut.MoneyCutter(curPrice);
    }
}
