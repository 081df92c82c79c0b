/// <summary>
/// Game genres, numbered from 1 as the genre tables are; 0 stands for any genre.
/// </summary>
public enum Genre
{
    None,
    Action,
    Adventure,
    RolePlaying,
    Strategy,
    Simulation,
    Sports,
    Racing,
    Puzzle
}
