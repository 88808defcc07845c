// Replacement for DOTween's DOJump (namespace DG.Tweening), the one call this project makes: the
// transform reaches endValue after duration, in numJumps arcs of height jumpPower on y.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static void DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping)
		{
			Jump jump = target.gameObject.AddComponent<Jump>();
			jump.end = endValue;
			jump.power = jumpPower;
			jump.count = numJumps;
			jump.duration = duration;
		}
	}

	public class Jump : MonoBehaviour
	{
		internal Vector3 start, end;
		internal float power, duration, elapsed;
		internal int count;

		void Start() { start = transform.position; }

		void Update()
		{
			elapsed += Time.deltaTime;
			float t = duration > 0 ? Clamp01(elapsed / duration) : 1, arc = t * count % 1;
			transform.position = t >= 1 ? end : start + (end - start) * t + new Vector3(0, power * 4 * arc * (1 - arc), 0);
			if (t >= 1) Destroy(this);
		}

		static float Clamp01(float t) { return t > 1 ? 1 : t; }
	}
}
