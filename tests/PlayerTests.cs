using UnityEngine;
using Xunit;

// The player's control from the keys on the example's level.
public class PlayerTests
{
	static Vector3 Pos { get { return PlatformerController.me.transform.position; } }

	// Jumps at the wall left of the start while pushing against it; he stays there.
	static void ClingToWall()
	{
		Play.Teleport(Level.WallRight + 0.3f);
		Host.SetKey(KeyCode.LeftArrow, true);
		Play.Press(KeyCode.Space);
		Play.Wait(0.3f);
		Host.SetKey(KeyCode.LeftArrow, false);
		Play.Wait(0.5f);
	}

	[Fact]
	public void KeysWalkTurnJumpFromGroundClingClimbAndWallJump()
	{
		Play.Level();
		Play.Hold(KeyCode.RightArrow, 0.5f);
		Assert.InRange(Pos.x, 0.7f, 0.8f);
		Assert.True(PlatformerController.me.transform.localScale.x > 0);
		Play.Hold(KeyCode.LeftArrow, 0.5f);
		Assert.InRange(Pos.x, -0.05f, 0.05f);
		Assert.True(PlatformerController.me.transform.localScale.x < 0);

		Play.Press(KeyCode.Space);
		Play.Wait(0.3f);
		Assert.True(Pos.y > 0.5f);
		Play.Press(KeyCode.Space); // no second jump in the air
		float top = 0f;
		for (int i = 0; i < 70; i++)
		{
			Host.Frame();
			top = Mathf.Max(top, Pos.y);
		}
		Assert.InRange(top, 1.3f, 1.6f);
		Assert.InRange(Pos.y, -0.01f, 0.01f);

		ClingToWall();
		float cling = Pos.y;
		Assert.True(cling > 0.05f);
		Play.Wait(1f);
		Assert.Equal(cling, Pos.y, 3);
		Play.Hold(KeyCode.UpArrow, 4f);
		Play.Wait(1f);
		Assert.InRange(Pos.x, Level.WallLeft, Level.WallRight);
		Assert.InRange(Pos.y, Level.WallTop + 0.19f, Level.WallTop + 0.21f);

		// Wall jump: Jump while clinging and pushing away springs off the wall and turns him.
		ClingToWall();
		float x = Pos.x;
		Host.SetKey(KeyCode.RightArrow, true);
		Play.Press(KeyCode.Space);
		Play.Wait(0.4f);
		Host.SetKey(KeyCode.RightArrow, false);
		Assert.True(Pos.y > cling + 0.5f);
		Assert.True(Pos.x > x + 0.3f);
		Assert.True(PlatformerController.me.transform.localScale.x > 0);
		Play.Wait(1f);
		Assert.InRange(Pos.y, -0.01f, 0.01f);
		Assert.Empty(Host.Exceptions);
	}
}
