/// <summary>
/// Empty data type that UITabPageBtn casts each tab's list entry to.
/// </summary>
public class UITabPageBtnData
{
    public UITabPageBtnData() {
    }
}
