#region for boxSwipe
/// <summary>
/// Holds a moved object's transform and its CharBox, both null until set.
/// </summary>
public class ChangeParent {
    public UnityEngine.Transform target; //Transform of changing object
    public CharBox box; //Charbox of changing object
    public ChangeParent () {
        target = null;
        box = null;
    }
}
#endregion
