/*
 * Settings type registered by the module, currently exposing no options.
 */
namespace Celeste.Mod.TweakerBlock;

public class TweakerBlockModuleSettings : EverestModuleSettings {
}
