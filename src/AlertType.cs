/// <summary>
/// Which action a "yes" to the native alert dialog belongs to.
/// </summary>
public enum AlertType
{
    None,
    Quit,
    Rate,
    Share
}
