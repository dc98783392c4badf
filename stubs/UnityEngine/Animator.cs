// Stands in for the Unity engine: Animator as a plain model with no clips. It starts in "Idle";
// a trigger enters the state of its name, a bool or integer enters its state when the value
// changes; every clip lasts one second and a triggered state goes back to "Idle" once played.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string m_name;

		public float normalizedTime { get; internal set; }
		public bool IsName(string name) { return name == m_name; }
	}

	public class Animator : Behaviour
	{
		string m_state = "Idle";
		float m_time;
		bool m_triggered;
		Dictionary<string, int> m_values = new Dictionary<string, int>();

		public void SetTrigger(string name)
		{
			Enter(name, true);
		}

		public void SetBool(string name, bool value)
		{
			SetInteger(name, value ? 1 : 0);
		}

		public void SetInteger(string name, int value)
		{
			int old;
			m_values.TryGetValue(name, out old);
			m_values[name] = value;
			if (old != value) Enter(name, false);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { m_name = m_state, normalizedTime = m_time };
		}

		void Enter(string state, bool triggered)
		{
			m_state = state;
			m_time = 0;
			m_triggered = triggered;
		}

		internal override void Advance(float dt)
		{
			m_time += dt;
			if (m_triggered && m_time >= 1)
			{
				m_state = "Idle";
				m_triggered = false;
			}
		}
	}
}
