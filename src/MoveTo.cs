/// <summary>
/// The final scenes each create one and call nothing on it.
/// </summary>
public class MoveTo {
}
