// Stand-in for the Android +1 button plug-in: prints each change of the button.
using UnityEngine;

public enum AN_PlusBtnSize { STANDARD }

public enum AN_PlusBtnAnnotation { INLINE }

public class AN_PlusButton
{
    public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
    {
        Debug.Log("+1 button created for " + url);
    }

    public void SetGravity(TextAnchor gravity) { }

    public void SetPosition(int x, int y) { }

    public void Show() { Debug.Log("+1 button shown"); }

    public void Hide() { Debug.Log("+1 button hidden"); }

    public void Refresh() { Debug.Log("+1 button refreshed"); }
}
