/*
 * Creates the player's eight input actions in Awake and gives each its default keyboard keys.
 * Other scripts reach them through the static me.playerActions, which stays null until this Awake
 * has run. Jump, Menu, Flip and Switch each get one key; the four directions get both an arrow key
 * and a WASD key.
 */
using UnityEngine;
using InControl;

/// <summary>
/// The player's input actions, bound to the keyboard.
/// </summary>
public class RetsnomBinding : MonoBehaviour
{
	public static RetsnomBinding me;

	public PlayerActions playerActions;

	public class PlayerActions : PlayerActionSet
	{
		public PlayerAction Jump, Up, Down, Left, Right, Menu, Flip, Switch;

		public PlayerActions()
		{
			Jump = CreatePlayerAction("Jump");
			Up = CreatePlayerAction("Up");
			Down = CreatePlayerAction("Down");
			Left = CreatePlayerAction("Left");
			Right = CreatePlayerAction("Right");
			Menu = CreatePlayerAction("Menu");
			Flip = CreatePlayerAction("Flip");
			Switch = CreatePlayerAction("Switch");
		}
	}

	void Awake()
	{
		me = this;
		playerActions = new PlayerActions();
		playerActions.Jump.AddDefaultBinding(Key.Space);
		playerActions.Up.AddDefaultBinding(Key.UpArrow);
		// A second default binding adds to the first rather than replacing it, so Up counts as
		// pressed while either UpArrow or W is down.
		playerActions.Up.AddDefaultBinding(Key.W);
		playerActions.Down.AddDefaultBinding(Key.DownArrow);
		playerActions.Down.AddDefaultBinding(Key.S);
		playerActions.Left.AddDefaultBinding(Key.LeftArrow);
		playerActions.Left.AddDefaultBinding(Key.A);
		playerActions.Right.AddDefaultBinding(Key.RightArrow);
		playerActions.Right.AddDefaultBinding(Key.D);
		playerActions.Menu.AddDefaultBinding(Key.Escape);
		playerActions.Flip.AddDefaultBinding(Key.LeftAlt);
		playerActions.Switch.AddDefaultBinding(Key.LeftShift);
	}
}
