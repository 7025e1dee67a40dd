/// <summary>
/// On while a dialog holds the screen, as UILogic.Modal records it.
/// </summary>
public enum ModalMode {
	Off,
	On
}
