using Celeste;
using Celeste.Mod.TweakerBlock;
using Microsoft.Xna.Framework;
using Monocle;
using Xunit;

namespace TweakerBlockTests;

public class TweakerBlockTests {
    /// <summary>
    /// A 16 by 24 block covers 2 by 3 tiles of 8 pixels, giving 6 tiles here and 6 debris in
    /// Broken.
    /// </summary>
    private const string Solid = "collidable True, visible True, shaking True, debris 0, sounds 0, tiles 6";
    private const string Broken = "collidable False, visible False, shaking False, debris 6, sounds ";

    private static string[] Play(string input, params string[] words) {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main([typeof(TweakerBlockModule).Assembly.Location, "TweakerBlock/TweakerBlock", .. words]);
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void LoadingGivesTypedObjects() {
        Play("");
        Assert.NotNull(TweakerBlockModule.Settings);
        Assert.NotNull(TweakerBlockModule.Session);
        Assert.NotNull(TweakerBlockModule.SaveData);
    }

    [Fact]
    public void ShakesUntilFlagThenBreaksOnce() {
        // The blank and "key" frames stay solid, "door" breaks it with two sounds, and the last
        // blank frame stays broken with no new sounds.
        Assert.Equal([Solid, Solid, Broken + "2, tiles 0", Broken + "0, tiles 0"],
            Play("\nkey\ndoor\n\n", "width=16", "height=24", "flag=door"));
    }

    [Fact]
    public void LeadingBangInvertsTest() {
        Assert.Equal([Solid, Broken + "2, tiles 0"],
            Play("door\n\n", "width=16", "height=24", "flag=!door"));
    }

    [Fact]
    public void DrawsEdgesAndMiddleAtShakenPosition() {
        Play("\n", "x=8", "y=16", "width=32", "height=16");
        // The 32 by 16 block spans 4 by 2 tiles: clip columns pick left edge, middle twice, right
        // edge, and the shake adds 1 to each position.
        int[] columns = [0, 8, 8, 16];
        var expected = from i in Enumerable.Range(0, 4) from j in Enumerable.Range(0, 2)
            select (new Rectangle(columns[i], j * 16, 8, 8), new Vector2(9 + i * 8, 17 + j * 8));
        Assert.Equal(expected, MTexture.Drawn.Select(draw => (draw.Texture.Clip, draw.Position)));
    }
}
