/// <summary>
/// A game may stay 6 - 2 * value months in the red before it is lost.
/// </summary>
public enum Difficulty
{
    Easy,
    Hard
}
