// The stand-in game's start: loads a mod, places one entity from key=value words, then runs a frame per input line.
using System.Reflection;
using Celeste.Mod;
using Celeste.Mod.Entities;
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste;

public static class Program {
    public static void Main(string[] args) {
        var types = Assembly.LoadFrom(args[0]).GetTypes();
        var module = (EverestModule)Activator.CreateInstance(types.First(type => type.IsSubclassOf(typeof(EverestModule))));
        module._Settings = Activator.CreateInstance(module.SettingsType);
        module._Session = Activator.CreateInstance(module.SessionType);
        module._SaveData = Activator.CreateInstance(module.SaveDataType);
        module.Load();
        var data = new EntityData(args[2..].Select(word => word.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]));
        var entityType = types.First(type => type.GetCustomAttribute<CustomEntityAttribute>()?.ID == args[1]);
        var entity = (Solid)Activator.CreateInstance(entityType, data, Vector2.Zero);
        var level = new Level();
        level.Add(entity);
        for (string line; (line = Console.ReadLine()) != null;) {
            // Unlike a game session, where flags persist, each input line replaces the whole flag
            // set for its frame, so a blank line clears all.
            level.Session.Flags = [.. line.Split(' ', StringSplitOptions.RemoveEmptyEntries)];
            Audio.Played.Clear();
            MTexture.Drawn.Clear();
            level.Frame();
            Console.WriteLine($"collidable {entity.Collidable}, visible {entity.Visible}, shaking {entity.Shake != Vector2.Zero}, "
                + $"debris {level.Entities.OfType<Debris>().Count()}, sounds {Audio.Played.Count}, tiles {MTexture.Drawn.Count}");
        }
    }
}
