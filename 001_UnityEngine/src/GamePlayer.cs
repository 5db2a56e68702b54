public class GamePlayer : Singleton<GamePlayer>
{
}
