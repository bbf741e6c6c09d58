namespace BrewControl
{
    /// <summary>
    /// A component of the machine that can be wired to others: its settings and live state.
    /// </summary>
    public interface IControlComponent
    {
    }
}
