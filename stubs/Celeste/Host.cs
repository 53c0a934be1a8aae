// Stand-in for the game, Everest, Monocle and FMOD: only what the mod calls; no window, art or sound.
using System.Collections;
using Microsoft.Xna.Framework;

namespace Monocle {
    public class Component { public virtual void Update() { } }

    public class Coroutine(IEnumerator routine, bool removeOnComplete) : Component {
        /// <summary>
        /// Each Update advances the routine one step whatever it yields, and removeOnComplete is
        /// ignored; Monocle's Coroutine waits out yielded float seconds, runs nested enumerators
        /// and removes itself when done if asked.
        /// </summary>
        public override void Update() => routine.MoveNext();
    }

    public class Collider(float width, float height) { public float Width = width, Height = height; }

    public class Entity {
        private List<Component> components = [];
        public Vector2 Position;
        public bool Collidable = true, Visible = true;
        public Scene Scene;
        public Collider Collider;
        public float Width => Collider.Width;
        public float Height => Collider.Height;
        public Vector2 Center => Position + new Vector2(Width, Height) / 2f;
        public void Add(Component component) => components.Add(component);
        public T SceneAs<T>() where T : Scene => (T)Scene;
        public virtual void Update() => components.ForEach(component => component.Update());
        public virtual void Render() { }
    }

    public class Scene {
        public List<Entity> Entities = [];
        public void Add(Entity entity) { Entities.Add(entity); entity.Scene = this; }

        public void Frame() {
            Entities.ToList().ForEach(entity => entity.Update());
            Entities.Where(entity => entity.Visible).ToList().ForEach(entity => entity.Render());
        }
    }

    public class MTexture(Rectangle clip = default) {
        public static List<(MTexture Texture, Vector2 Position)> Drawn = [];
        public Rectangle Clip = clip;
        public MTexture GetSubtexture(Rectangle clip) => new(clip);
        public void Draw(Vector2 position) => Drawn.Add((this, position));
    }

    public class Atlas { public MTexture this[string path] => new(); }

    public static class Engine {
        /// <summary>
        /// Always a new object here, where Monocle's Pooler hands back recycled instances.
        /// </summary>
        public static class Pooler { public static T Create<T>() where T : new() => new(); }
    }
}

namespace FMOD.Studio {
    public class EventInstance { public void setVolume(float volume) { } }
}

namespace Celeste {
    using FMOD.Studio;
    using Monocle;

    public class EntityData(Dictionary<string, string> values) {
        public Vector2 Position => new(Number("x"), Number("y"));
        public int Width => Number("width");
        public int Height => Number("height");
        private int Number(string key) => int.Parse(Attr(key, "0"));
        public string Attr(string key, string defaultValue) => values.GetValueOrDefault(key, defaultValue);
    }

    public class Solid : Entity {
        private bool shaking;
        public Vector2 Shake => shaking ? Vector2.One : Vector2.Zero;

        public Solid(Vector2 position, float width, float height, bool safe) {
            Position = position;
            Collider = new(width, height);
        }

        /// <summary>
        /// The time is ignored and shaking ends at the next Update, unlike the game's Solid, which
        /// shakes for the given seconds and varies Shake randomly.
        /// </summary>
        public void StartShaking(float time) => shaking = true;
        public override void Update() { shaking = false; base.Update(); }
    }

    public class Session {
        public HashSet<string> Flags = [];
        public bool GetFlag(string flag) => Flags.Contains(flag);
    }

    public class Level : Scene { public Session Session = new(); }

    public class Debris : Entity {
        public Debris Init(Vector2 position, char tileType) { Position = position; return this; }
        public Debris BlastFrom(Vector2 from) => this;
    }

    public class SoundSource : Component { }
    public class LightOcclude(float alpha) : Component { }
    public static class GFX { public static Atlas Game = new(); }

    public static class Audio {
        public static List<string> Played = [];
        public static EventInstance Play(string path, Vector2 position) { Played.Add(path); return new(); }
    }
}

namespace Celeste.Mod {
    public abstract class EverestModule {
        public object _Settings, _Session, _SaveData;
        public abstract Type SettingsType { get; }
        public abstract Type SessionType { get; }
        public abstract Type SaveDataType { get; }
        public abstract void Load();
        public abstract void Unload();
    }

    public class EverestModuleSettings { }
    public class EverestModuleSession { }
    public class EverestModuleSaveData { }
    public enum LogLevel { Verbose }
    public static class Logger { public static void SetLogLevel(string tag, LogLevel level) { } }
}

namespace Celeste.Mod.Entities {
    public class CustomEntityAttribute(string id) : Attribute { public string ID = id; }
}
