/*
 * Per-session data type registered by the module, declaring no fields.
 */
namespace Celeste.Mod.TweakerBlock;

public class TweakerBlockModuleSession : EverestModuleSession {
}
