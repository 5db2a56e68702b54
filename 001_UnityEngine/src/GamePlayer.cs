public partial class GamePlayer : Singleton<GamePlayer>
{
}
