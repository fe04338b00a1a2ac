/// <summary>
/// A BasePoint that adds nothing and keeps the base class's tagging number.
/// </summary>
public class PickPoint : BasePoint
{
}
