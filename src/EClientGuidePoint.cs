/// <summary>
/// Client guide points reported to the server (NGReqReportGuildPoint.pointid).
/// </summary>
public enum EClientGuidePoint
{
	CLIENTGUIDEPOINT_CREATE_ROLE = 1,
}
