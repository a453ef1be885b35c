/// <summary>
/// Web: the mouse on GUI buttons and the web joystick, space to jump. Mobile: touches on GUITextures.
/// </summary>
public enum ControlSettings { Web, Mobile }
