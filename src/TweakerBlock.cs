/*
 * A solid block that shakes in place until a session flag reaches the wanted state, then turns
 * non-collidable and invisible and bursts into debris with sound. The constructor cuts a 3x3 tile
 * set from one texture and starts the Sequence coroutine, which checks the flag once per frame.
 * Render draws the block from those tiles at the current shake offset.
 */
using System;
using System.Collections;
using Celeste.Mod.Entities;
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste.Mod.TweakerBlock;

[CustomEntity("TweakerBlock/TweakerBlock")]
public class TweakerBlock : Solid {
    /// <summary>
    /// Indexed [column, row]. Each entry is an 8x8 cut at (column*8, row*8), so the texture must be
    /// at least 24x24.
    /// </summary>
    private MTexture[,] nineSlice;
    private SoundSource breakSfx;

    private string flag;

    public TweakerBlock(EntityData data, Vector2 offset)
        : base(data.Position + offset, data.Width, data.Height, safe: false) {
        MTexture sprite = GFX.Game[data.Attr("spritePath", "objects/switchgate/stars")];
        this.nineSlice = new MTexture[3, 3];
        for (int i = 0; i < 3; i++) {
            for (int j = 0; j < 3; j++) {
                this.nineSlice[i, j] =
                    sprite.GetSubtexture(new Rectangle(i * 8, j * 8, 8, 8));
            }
        }
        flag = data.Attr("flag", "your_flag_here");
        this.Add(breakSfx = new SoundSource());
        this.Add(new LightOcclude(0.5f));
        // The true argument removes the coroutine once Sequence finishes, after the block breaks.
        this.Add(new Coroutine(Sequence(), true));
    }

    public IEnumerator Sequence() {
        // A leading '!' inverts the test: "!door" keeps waiting while door is set, and "door"
        // waits until door is set.
        while (flag.StartsWith('!') ? SceneAs<Level>().Session.GetFlag(flag.Substring(1)) : !SceneAs<Level>().Session.GetFlag(flag)) {
            this.StartShaking(1f);
            yield return null;
        }

        Collidable = false;
        Visible = false;

        Audio.Play("event:/game/general/wall_break_stone", Position);
        Audio.Play("event:/game/general/touchswitch_gate_finish", Position).setVolume(1f);
        // Bounds are compared as floats, so a 20-wide block gives 2.5 and debris still spawns at i
        // = 2 for the partial cell.
        for (int i = 0; i < base.Width / 8f; i++) {
            for (int j = 0; j < base.Height / 8f; j++) {
                base.Scene.Add(Engine.Pooler.Create<Debris>().Init(Position + new Vector2(4 + i * 8, 4 + j * 8), '6').BlastFrom(base.Center));
            }
        }
    }

    public override void Render() {
        float lastColumn = base.Collider.Width / 8f - 1f;
        float lastRow = base.Collider.Height / 8f - 1f;
        for (int i = 0; i <= lastColumn; i++) {
            for (int j = 0; j <= lastRow; j++) {
                // Column 0 uses the left edge, the last column uses the right edge, and every
                // column between uses the middle tile. For a 24-wide block, lastColumn is 2, so the
                // columns map to 0, 1, 2.
                int sliceX = i < lastColumn ? Math.Min(i, 1) : 2;
                int sliceY = j < lastRow ? Math.Min(j, 1) : 2;
                nineSlice[sliceX, sliceY].Draw(Position + Shake + new Vector2(i * 8, j * 8));
            }
        }

        base.Render();
    }
}
