/// <summary>
/// Scene switch proxy. Its command ids ask for a move to the login scene (the login window shows
/// the loaded notice) or to the skill tree scene.
/// </summary>
public class GameSceneProxy : NetProxy
{
    public enum CmdID
    {
        NoticeGotoLoginScene = SGNotificationDefine.A_LoginNotice,
        // Own id: no mediator in the client listens for it.
        NoticeGotoSkillTreeScene = 0x304601,
    }
    public static string NAME = "GameSceneProxy";

    public GameSceneProxy() : base(NAME)
    {
    }
}
