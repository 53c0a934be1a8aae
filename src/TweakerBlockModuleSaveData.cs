/*
 * Save data type registered by the module, declaring no fields to persist.
 */
namespace Celeste.Mod.TweakerBlock;

public class TweakerBlockModuleSaveData : EverestModuleSaveData {
}
