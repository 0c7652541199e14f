// Plain stand-in for the native dialog plug-in: it keeps the button labels it is given.
public class DialogManager
{
	public static DialogManager Instance { get; } = new DialogManager();
	public string[] Labels { get; private set; }
	public void SetLabel(string decide, string cancel, string close) { Labels = new[] { decide, cancel, close }; }
}
