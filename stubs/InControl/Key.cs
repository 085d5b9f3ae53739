// Stand-in for InControl's Key enum: the keyboard keys an action can be bound to; each maps to the
// UnityEngine.KeyCode of the same name.
namespace InControl {

	public enum Key {
		None,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, LeftArrow, RightArrow,
		Space, Escape, Return, Tab,
		LeftShift, RightShift, LeftAlt, RightAlt, LeftControl, RightControl
	}
}
