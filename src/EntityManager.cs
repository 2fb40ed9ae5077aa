/// <summary>
/// Holds a Player, made with each EntityManager.
/// </summary>
public class EntityManager
{
    public Player Player = new Player();
}
