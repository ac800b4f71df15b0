/// <summary>
/// What a NotificationCenter post hands to a handler that takes a parameter.
/// </summary>
public class Notification {
	public object data;
}
