/// <summary>
/// Lets instances of this type or its subclasses be used as conditions, true when not null.
/// </summary>
public class Nullable
{
    public static implicit operator bool(Nullable o)
    {
        return o != null;
    }
}
