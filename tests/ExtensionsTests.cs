/*
 * Starts the host with the extensions examples, feeds it typed commands through Play and checks
 * the scroll views' printed cells and selection, the page snap, the cooldown's soft mask and the
 * VR cursor's target.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI.Extensions;
using Xunit;
using static Play;

public class ExtensionsTests
{
    /// <summary>
    /// Takes the last line reporting view n, so a check after several commands sees the newest
    /// report; if there is no such line, Last throws.
    /// </summary>
    static string View(string output, int n) => output.Split('\n').Last(l => l.StartsWith("view " + n + ":"));

    [Fact]
    public void TheScrollViewShowsTheCellsAroundItsPosition()
    {
        Start(extensions: true);
        Assert.Equal("view 1: Cell 0, Cell 1, Cell 2", View(Type("show"), 1));
        // Consistent with two cells each side: at position 0 the range 0..2 is cut at zero, and at
        // 10 it spans 8..12.
        Assert.Equal("view 1: Cell 8, Cell 9, Cell 10, Cell 11, Cell 12", View(Type("scroll 1 10", "show"), 1));
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    public void PressingACellSelectsIt(int view)
    {
        Start(extensions: true);
        Assert.EndsWith("; selected 0", View(Type("show"), view));
        Assert.Equal("view " + view + ": Cell 2, Cell 3, Cell 4, Cell 5, Cell 6; selected 5", View(Type("scroll " + view + " 4", "press " + view + " 5", "show"), view));
    }

    [Fact]
    public void APageIndicatorMovesTheSnapToItsPage()
    {
        Start(extensions: true);
        var snap = Find("HorizontalScrollSnap").GetComponent<HorizontalScrollSnap>();
        Assert.Equal(0, snap.CurrentPage);
        Type("page 3");
        // The command counts pages from 1 and CurrentPage from 0, as these asserts expect.
        Assert.Equal(2, snap.CurrentPage);
        Assert.True(Find("Screen_3").activeSelf && !Find("Screen_1").activeSelf);
    }

    [Fact]
    public void TheSoftMaskFollowsTheCooldown()
    {
        Start(extensions: true);
        var mask = Find("CooldownButton").GetComponent<SoftMaskScript>();
        Type("wait 1");
        Assert.Equal(0f, mask.CutOff);
        Type("cooldown", "wait 0.98");
        // 0.98 s is 49 frames of 0.02 s; the mask is checked to two decimals.
        Assert.Equal(0.5f, mask.CutOff, 2);
        Type("wait 2");
        Assert.Equal(1f, mask.CutOff);
    }

    [Fact]
    public void TheVRCursorFollowsTheMouseAndClicksWhatItTouches()
    {
        Start(extensions: true);
        Type("mouse 400 300");
        Assert.Equal(new Vector3(4, 2, 0), Find("VRCursor").transform.position);
        Assert.Equal(new Vector3(4, 2, 0), VRInputModule.cursorPosition);
        Assert.Equal("Page_2", VRInputModule.targetObject.name);
        Type("click");
        Assert.Equal(1, Find("HorizontalScrollSnap").GetComponent<HorizontalScrollSnap>().CurrentPage);
        Type("mouse 600 300", "mouse 0 0", "click");
        // The overloaded == counts a destroyed object as null too.
        Assert.True(VRInputModule.targetObject == null);
        Assert.Equal(1, Find("HorizontalScrollSnap").GetComponent<HorizontalScrollSnap>().CurrentPage);
    }
}
