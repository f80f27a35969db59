// Stand-in for the native pop-up plug-in's event type, which PlayerSettingsMy names in a handler.
public class CEvent
{
	public string type = "";
}
