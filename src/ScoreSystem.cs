/*
 * Groups the score systems into one feature; the order of additions is the order they run in.
 */
namespace Zalvevex
{
	public class ScoreSystem : InjectableFeature
	{
		public ScoreSystem(Contexts contexts)
		{   
			Add(new InitScoreSystem(contexts));
			Add(new InitHighscoreSystem(contexts));
			Add(new AddScoreForCollectedEnemySystem(contexts));

			// The highscore is saved before the reset, which lets it still see the score reached
			// when the game ends.
			Add(new SaveHighscoreSystem(contexts, GameState.GameOver));
			Add(new ResetScoreSystem(contexts, GameState.GameOver));
			Add(new SaveScoreSystem(contexts, GameState.GameOver));
			// Event systems come last, so listeners get the final values of the frame.
			Add(new HighscoreEventSystem(contexts));
			Add(new ScoreEventSystem(contexts));
		}
	}

}
