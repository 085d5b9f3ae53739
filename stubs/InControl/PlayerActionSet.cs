// Stand-in for InControl's PlayerActionSet: the base of a game's set of named actions.
namespace InControl {

	public abstract class PlayerActionSet {

		protected PlayerAction CreatePlayerAction(string name) {
			return new PlayerAction(name);
		}
	}
}
