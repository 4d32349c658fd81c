/// <summary>
/// The axis CraneOperator swings around.
/// </summary>
public enum RevAxis
{
    X,
    Y,
    Z
}
