/*
 * Window wrapper for the artifact wash-save panel: on open it parses "heroId,pos" text from the
 * open data and passes both values to the ArtifactWashSaveWnd component.
 */
using System;

/// <summary>
/// 神器洗练保存界面
/// </summary>
public class HeroArtifactSaveWashWnd : BaseWnd
{
    public static string NAME = "HeroArtifactSaveWashWnd";
    private ArtifactWashSaveWnd m_washSaveWnd;

    public HeroArtifactSaveWashWnd() : base(HeroArtifactSaveWashWnd.NAME)
    { }


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        
        m_washSaveWnd = WndRootGameobject.GetComponent<ArtifactWashSaveWnd>();
        if (m_washSaveWnd != null && transData != null)
        {
            string[] paraStrs = transData.ToString().Split(new char[] { ',' });
            ulong rcHeroID = 0;
            // pos falls back to 1 only when the second field is absent: "500" gives hero 500 and
            // pos 1, while "500,x" gives pos 0 because a failed TryParse writes 0.
            uint pos = 1;
            if (paraStrs.Length > 0)
            {
                ulong.TryParse(paraStrs[0], out rcHeroID);
                if (paraStrs.Length > 1)
                {
                    uint.TryParse(paraStrs[1], out pos);
                }
            }
            m_washSaveWnd.Init(rcHeroID, (int)pos);
        }
    }
}
