using UnityEngine;

namespace CodeStage.AntiCheat.Examples
{
	/// <summary>
	/// DO NOT USE IT IN YOUR GAMES!
	/// </summary>
	[AddComponentMenu( "" )]
	public class ActRotatorExample : MonoBehaviour
	{
		[Range( 1, 100 )]
		public float speed = 5;

		void Update() 
		{
			// Degrees per second around Y; speed 5 turns one full circle in 72 seconds.
			transform.Rotate (0,speed*Time.deltaTime,0);
		}
	}
}
