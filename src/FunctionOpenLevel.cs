/*
 * Maps module enum values to rows of the function table, so callers can look up a module's opening
 * level or jump to it only once the player's level is high enough. Both methods build the same
 * lazy cache from the DB store on first use. Each row's Key must be the exact name of a MODULE
 * member, or Enum.Parse throws. When rows share a key, the later row overwrites the earlier one.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class FunctionOpenLevel : MonoBehaviour
{
    /// <summary>
    /// Static cache shared by both methods; once built it is never rebuilt, even if the table
    /// changes.
    /// </summary>
    private static Dictionary<ModuleJumpManager.MODULE, SanGuo.DB.Function> dicOpen = null;
    /// <summary>
    /// Returns 0 for a module with no row, whereas JumpToModule refuses the same module.
    /// </summary>
    public static int GetFunctionOpenLV(ModuleJumpManager.MODULE funKey)
    {
        if (dicOpen == null)
        {
            dicOpen = new Dictionary<ModuleJumpManager.MODULE, SanGuo.DB.Function>();
            foreach (SanGuo.DB.Function module in SanGuo.DB.DBStore.instance.FunctionDic().Values)
            {
                ModuleJumpManager.MODULE modlueKey = ModuleJumpManager.MODULE.NONE;
                modlueKey = (ModuleJumpManager.MODULE)System.Enum.Parse(typeof(ModuleJumpManager.MODULE), module.Key);
                dicOpen[modlueKey] = module;
            }
        }

        int lv = 0;
        if (dicOpen.ContainsKey(funKey))
        {
            lv = dicOpen[funKey].OpenLevel;
        }
        return lv;
    }

    /// <summary>
    /// Jumps and returns true when the player's level is at least the open level. Otherwise it
    /// posts a lock message built from the level and the module's localized name, and returns
    /// false. A module with no row returns false with no message.
    /// </summary>
    public static bool JumpToModule(ModuleJumpManager.MODULE funKey, object data = null)
    {
        if (dicOpen == null)
        {
            dicOpen = new Dictionary<ModuleJumpManager.MODULE, SanGuo.DB.Function>();
            foreach (SanGuo.DB.Function module in SanGuo.DB.DBStore.instance.FunctionDic().Values)
            {
                ModuleJumpManager.MODULE modlueKey = ModuleJumpManager.MODULE.NONE;
                modlueKey = (ModuleJumpManager.MODULE)System.Enum.Parse(typeof(ModuleJumpManager.MODULE), module.Key);
                dicOpen[modlueKey] = module;
            }
        }

        int lv = 0;
        if (dicOpen.ContainsKey(funKey))
        {
            lv = dicOpen[funKey].OpenLevel;

            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (playerProxy.level >= lv)
            {
                Game.GetModuleJumpManager().JumpToModule(funKey, data);
                return true;
            }
            else//条件不够
            {
                Facade.Instance.SendNotification(NotificationName.MSG_RECEIVE_MSG, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), lv, Game.GetLanguageByKey(dicOpen[funKey].Name)));
                return false;
            }
        }
        return false;
    }
}
