/*
 * Contracts for a battle data source and a command center: ground info, formations, tagged next
 * actions with untyped data, byte-array records and reports, stats, version checks and errors.
 */
using System;
using SanGuo.Battle;

namespace Battle
{
    public interface IBattleSource
    {
        GroundInfo GetGroundInfo();

        void SetManual(uint unitId);

        // 释放战法
        void SelectSkill(uint unitId, uint skillId);

        Form GetSelfForm();
        void SetSelfForm(Form form);
        Form GetEnemyForm();

        /// <summary>
        /// Object resolves through the System import above.
        /// </summary>
        NextActionType TryGetNextAction(out Object data);
        NextActionType TryPeakNextAction(out Object data);
        byte[] GetRecord();
        byte[] GetReport();
        Stats GetStats();

        bool CheckVersion();
        BattleSourceErr GetLastErr();
    }

    public interface IBattleCommandCenter
    {
        // 获得下一个ActionTree
        ActionTree GetNextActionTree();

        // 恢复战场
        void Restore();
    }
}
