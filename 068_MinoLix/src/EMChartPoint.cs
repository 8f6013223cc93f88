/// <summary>
/// One chart point held as four plain properties: Name, Argument and Value are strings, so users
/// must parse numbers themselves, and Tag carries any extra object; all start null.
/// </summary>
public class EMChartPoint
{

    private string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    private string argument;

    public string Argument
    {
        get { return argument; }
        set { argument = value; }
    }
    private string _Value;

    public string Value
    {
        get { return _Value; }
        set { _Value = value; }
    }
    private object tag;

    public object Tag
    {
        get { return tag; }
        set { tag = value; }
    }

    public EMChartPoint()
    {

    }
}
