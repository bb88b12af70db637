// The UI Extensions examples in one scene, built from the real example classes and the replacement
// in stubs/, and the player's mouse, clicks and scrolling, typed as commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.UI.Extensions.Examples;
using static Program;

public static class ExtensionsScene
{
    /// <summary>
    /// Build runs as scene 0, the scene Program.Start loads when the extensions argument is given.
    /// </summary>
    public static void Register() => Engine.RegisterScene(0, Build);

    static void Build()
    {
        View<Example01Scene, Example01ScrollView, Example01ScrollViewCell>(1);
        View<Example02Scene, Example02ScrollView, Example02ScrollViewCell>(2);
        View<Example03Scene, Example03ScrollView, Example03ScrollViewCell>(3);
        // The snap's children are its screens; its Start shows only CurrentPage and hides the
        // rest, so these three children make three screens.
        var snap = new GameObject("HorizontalScrollSnap").AddComponent<HorizontalScrollSnap>();
        for (int i = 1; i <= 3; i++)
        {
            new GameObject("Screen_" + i).transform.parent = snap.transform;
            var page = new GameObject("Page_" + i);
            // Page objects stand apart from the snap, at x 2, 4 and 6 and y 2, each with a
            // collider that the VR cursor can meet.
            page.transform.position = new Vector3(2 * i, 2, 0);
            page.AddComponent<BoxCollider>();
            var pagination = page.AddComponent<PaginationScript>();
            pagination.hss = snap;
            pagination.Page = i - 1;
        }
        var cooldown = new GameObject("CooldownButton");
        var cooldownButton = cooldown.AddComponent<CooldownButton>();
        // After a click, Update adds frame time until CooldownTimeElapsed reaches 2 seconds; the
        // cooldown then ends and another click is accepted.
        cooldownButton.CooldownTimeout = 2;
        cooldown.AddComponent<SoftMaskScript>();
        cooldown.AddComponent<CooldownEffect_SAUIM>().cooldown = cooldownButton;
        var cursor = new GameObject("VRCursor");
        var vrCursor = cursor.AddComponent<VRCursor>();
        vrCursor.xSens = vrCursor.ySens = 0.01f;
        cursor.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
    }

    /// <summary>
    /// A scroll view with its position controller, its cell (a Text child) and its example scene.
    /// </summary>
    static void View<TScene, TView, TCell>(int n) where TScene : Component, new() where TView : Component, new() where TCell : Component, new()
    {
        // Each view gets its own controller, cell template and scene object, told apart by the
        // suffix n, and Handle and Show look them up by that name.
        var controller = new GameObject("ScrollPositionController_" + n).AddComponent<ScrollPositionController>();
        var view = new GameObject("ScrollView_" + n).AddComponent<TView>();
        var cell = new GameObject("Cell");
        cell.transform.parent = view.transform;
        var message = new GameObject("Message");
        message.transform.parent = cell.transform;
        // Wire sets private serialized fields by reflection. Cells leaves out the template named
        // Cell and lists only its clones.
        Wire(cell.AddComponent<TCell>(), "message", message.AddComponent<Text>());
        Wire(view, "cellBase", cell);
        Wire(view, "scrollPositionController", controller);
        Wire(new GameObject("Example0" + n + "Scene").AddComponent<TScene>(), "scrollView", view);
    }

    /// <summary>
    /// Searches public and non-public instance fields, inherited protected ones included; an
    /// unknown name yields null, so the following SetValue or GetValue throws.
    /// </summary>
    static FieldInfo Field(object target, string name) => target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    static void Wire(object target, string field, object value) => Field(target, field).SetValue(target, value);

    /// <summary>
    /// Only active copies named as Unity names clones of Cell, whose parent is ScrollView_ plus the
    /// view number given as text.
    /// </summary>
    static IEnumerable<GameObject> Cells(string view) =>
        Engine.Objects.Where(o => o.activeInHierarchy && o.name == "Cell(Clone)" && o.transform.parent.gameObject.name == "ScrollView_" + view);

    static string Message(GameObject cell) => cell.transform.GetChild(0).GetComponent<Text>().text;

    /// <summary>
    /// Press first rejects a missing or inactive target; a target without a click handler, such as
    /// an Example01 cell, is left unchanged.
    /// </summary>
    static void Click(GameObject target) => Press(target, o => o.GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData()));

    public static void Command(string line) => Program.Command(line, Handle, Show);

    /// <summary>
    /// mouse runs a frame of its own, so that the cursor's trigger has met what is under it.
    /// </summary>
    static bool Handle(string[] w)
    {
        switch (w[0])
        {
            case "scroll": Press(Find("ScrollPositionController_" + w[1]), o => o.GetComponent<ScrollPositionController>().ScrollTo(Number(w[2]))); break;
            // press 2 5 clicks the active view 2 cell showing Cell 5, and int.Parse lets 05 match
            // too; when nothing matches, Press gets null and prints not on screen.
            case "press": Click(Cells(w[1]).FirstOrDefault(c => Message(c) == "Cell " + int.Parse(w[2]))); break;
            case "page": Click(Find("Page_" + w[1])); break;
            case "cooldown": Click(Find("CooldownButton")); break;
            // Handle returning true makes Program.Command run a further Frame, so a mouse command
            // steps at least twice.
            case "mouse":
                Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
                Engine.Step();
                break;
            // Only sets the flag; components can read it in the Frame that Program.Command runs
            // next.
            case "click": Input.mouseButtonDown = true; break;
            default: return false;
        }
        return true;
    }

    static void Show()
    {
        for (int n = 1; n <= 3; n++)
        {
            var view = Find("ScrollView_" + n).GetComponent<MonoBehaviour>();
            var context = Field(view, "context").GetValue(view);
            Console.WriteLine("view " + n + ": " + string.Join(", ", Cells(n.ToString()).Select(Message))
                + (context == null ? "" : "; selected " + Field(context, "SelectedIndex").GetValue(context)));
        }
        var snap = Find("HorizontalScrollSnap").GetComponent<HorizontalScrollSnap>();
        Console.WriteLine("screen " + (snap.CurrentPage + 1) + " of " + snap.transform.childCount);
        // 0.## prints 0.5 as 0.5, 0.333 as 0.33 and 1 as 1, with a dot in any culture.
        Console.WriteLine("cutoff " + Find("CooldownButton").GetComponent<SoftMaskScript>().CutOff.ToString("0.##", CultureInfo.InvariantCulture));
        Console.WriteLine("cursor " + Find("VRCursor").transform.position + ", input module cursor " + VRInputModule.cursorPosition
            + ", under it: " + (VRInputModule.targetObject == null ? "nothing" : VRInputModule.targetObject.name));
    }
}
