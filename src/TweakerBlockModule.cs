/*
 * Everest entry point that registers the module's settings, session and save data types. The
 * static accessors cast the base-class instances to those types. They rely on Instance, which is
 * set when the constructor runs. Load and Unload hook nothing.
 */
using System;

namespace Celeste.Mod.TweakerBlock;

public class TweakerBlockModule : EverestModule {
    public static TweakerBlockModule Instance { get; private set; }

    public override Type SettingsType => typeof(TweakerBlockModuleSettings);
    /// <summary>
    /// Valid only after the constructor has assigned Instance.
    /// </summary>
    public static TweakerBlockModuleSettings Settings => (TweakerBlockModuleSettings)Instance._Settings;

    public override Type SessionType => typeof(TweakerBlockModuleSession);
    public static TweakerBlockModuleSession Session => (TweakerBlockModuleSession)Instance._Session;

    public override Type SaveDataType => typeof(TweakerBlockModuleSaveData);
    public static TweakerBlockModuleSaveData SaveData => (TweakerBlockModuleSaveData)Instance._SaveData;

    public TweakerBlockModule() {
        Instance = this;
        Logger.SetLogLevel(nameof(TweakerBlockModule), LogLevel.Verbose);
    }

    public override void Load() {
    }

    public override void Unload() {
    }
}
