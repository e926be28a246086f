/*
 * Opens the room creation window and passes an integer, parsed from the open data's text, to
 * TeamEstablishRoomComponent.Init. Text that does not parse gives 0.
 */
using UnityEngine;


public class TeamEstablishRoomWnd : BaseWnd {

    public static string NAME = "TeamEstablishRoomWnd";

    private TeamEstablishRoomComponent terCmp;

    public TeamEstablishRoomWnd():base(NAME)
    { }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        terCmp = this.WndRootGameobject.GetComponent<TeamEstablishRoomComponent>();

        if(this.WndRootGameobject!= null && terCmp!=null && transData!= null)
        {
          int  requestId = 0;
          int.TryParse(transData.ToString (),out requestId); 
            terCmp.Init(requestId);
        }
    }

}
