// Stand-in for the iTween tweening library, not the library itself: MoveTo moves a target's y with
// the ease given, frame by frame, and sends its oncomplete message at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeOutCubic
	}

	private Hashtable args;
	private bool isLocal;
	private float fromY;
	private float toY;
	private float duration;
	private float elapsed;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2)
		{
			table[pairs[i]] = pairs[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Reads y, time, islocal, easetype and oncomplete from the table.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.fromY = tween.isLocal ? target.transform.localPosition.y : target.transform.position.y;
		tween.toY = Convert.ToSingle(args["y"]);
		tween.duration = Convert.ToSingle(args["time"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / duration, 1f);
		// easeOutCubic, the only ease that the scripts use
		float eased = 1f - (1f - t) * (1f - t) * (1f - t);
		Vector3 place = isLocal ? transform.localPosition : transform.position;
		place.y = fromY + (toY - fromY) * eased;
		if (isLocal)
		{
			transform.localPosition = place;
		}
		else
		{
			transform.position = place;
		}
		if (t >= 1f)
		{
			Destroy(this);
			if (args.ContainsKey("oncomplete"))
			{
				SendMessage((string)args["oncomplete"]);
			}
		}
	}
}
