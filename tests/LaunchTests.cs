using Example;
using ELNOVO.Global;
using UnityEngine;
using Xunit;

namespace Dumbbell.Tests
{
	public class LaunchTests : GameTest
	{
		[Fact]
		public void NewGameGoesThroughTheIntroAndSavedGameStraightToTheGame()
		{
			Game.Boot(sSaveDir);
			Game.Wait(1);
			Assert.Equal("Intro", Host.CurrentScene);
			WaitFor(() => Host.CurrentScene == "Game", 20);
			Assert.True(GLOBAL.bTuto);

			SavedGame();
			Assert.Equal("Game", Host.CurrentScene);
			Assert.False(GLOBAL.bTuto);
		}
	}
}
