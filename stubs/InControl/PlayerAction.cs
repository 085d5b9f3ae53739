// Stand-in for InControl's PlayerAction: an action bound to keyboard keys, its state read from
// UnityEngine.Input. WasPressed and WasReleased hold only in the frame the state changed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl {

	public class PlayerAction {

		public readonly string Name;
		readonly List<KeyCode> mKeys = new List<KeyCode>();

		public PlayerAction(string name) {
			Name = name;
		}

		public void AddDefaultBinding(Key key) {
			mKeys.Add((KeyCode)Enum.Parse(typeof(KeyCode), key.ToString()));
		}

		/// <summary>Any bound key is down this frame.</summary>
		public bool IsPressed {
			get {
				foreach (KeyCode k in mKeys) {
					if (Input.GetKey(k))
						return true;
				}
				return false;
			}
		}

		// Any bound key was down in the previous frame.
		bool WasPressedBefore {
			get {
				foreach (KeyCode k in mKeys) {
					if ((Input.GetKey(k) && !Input.GetKeyDown(k)) || Input.GetKeyUp(k))
						return true;
				}
				return false;
			}
		}

		public bool WasPressed { get { return IsPressed && !WasPressedBefore; } }
		public bool WasReleased { get { return !IsPressed && WasPressedBefore; } }

		/// <summary>1 while pressed, else 0.</summary>
		public float Value { get { return IsPressed ? 1f : 0f; } }
	}
}
