/*
 * Applies a skill hit to whatever enters this trigger. SkillActive must run first to set the skill
 * letter and damage. OnTriggerEnter then sends messages to the struck target: the collider's
 * parent for "EnemyCol", or the collider itself for "Turret". R hits also start a camera shake,
 * and OnDisable clears the damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttackBox : MonoBehaviour
{
	private void Awake()
	{
	}

	private void OnTriggerEnter(Collider col)
	{
		if (skillname == "R")
		{
			// Enemy colliders are children, so messages and the knockback go to the parent, which
			// must carry a Rigidbody.
			if (col.tag == "EnemyCol")
			{
				col.transform.parent.SendMessage("SparkEffect");
				col.transform.parent.GetComponent<Rigidbody>().AddForce(new Vector3(3f, 8f, 0f), ForceMode.Impulse);
				// Only R sends DeffenceIgnore, and it arrives before Damaged.
				col.transform.parent.SendMessage("DeffenceIgnore");
				col.transform.parent.SendMessage("Damaged", damage);
				col.transform.parent.GetChild(0).SendMessage("ShakeThis");
				// Resetting ti_z reopens the shake window, and each hit starts another shake chain
				// that shares this counter.
				ti_z = 0f;
				StartCoroutine(CameraShake());
			}
			else if (col.tag == "Turret")
			{
				col.transform.SendMessage("SparkEffect");
				col.transform.SendMessage("DeffenceIgnore");
				col.transform.SendMessage("Damaged", damage);
				col.transform.GetChild(0).SendMessage("ShakeThis");
				ti_z = 0f;
				StartCoroutine(CameraShake());
			}
		}
		else if (skillname == "W")
		{
			if (col.tag == "EnemyCol")
			{
				// The integer Range excludes its maximum, so this picks 1, 2 or 3, one of three
				// voice lines.
				int voice = UnityEngine.Random.Range(1, 4);
				if (voice == 1)
				{
					Audio_Voice.Instance.PlaySound("Skill_W1");
				}
				else if (voice == 2)
				{
					Audio_Voice.Instance.PlaySound("Skill_W2");
				}
				else if (voice == 3)
				{
					Audio_Voice.Instance.PlaySound("Skill_W3");
				}
				Audio_SFX.Instance.PlaySound("SkillW_Hit");
				col.transform.parent.SendMessage("SparkEffect");
				col.transform.parent.GetComponent<Rigidbody>().AddForce(new Vector3(5f, 2f, 0f), ForceMode.Impulse);
				// W and Q hits stack the passive and pass it the struck collider's GameObject,
				// while R and E do not.
				passiveBlood.SendMessage("Stackup");
				passiveBlood.SendMessage("PassiveActive", col.gameObject);
				col.transform.parent.SendMessage("Damaged", damage);
				col.transform.parent.GetChild(0).SendMessage("ShakeThis");
			}
			else if (col.tag == "Turret")
			{
				int voice = UnityEngine.Random.Range(1, 4);
				if (voice == 1)
				{
					Audio_Voice.Instance.PlaySound("Skill_W1");
				}
				else if (voice == 2)
				{
					Audio_Voice.Instance.PlaySound("Skill_W2");
				}
				else if (voice == 3)
				{
					Audio_Voice.Instance.PlaySound("Skill_W3");
				}
				Audio_SFX.Instance.PlaySound("SkillW_Hit");
				col.transform.SendMessage("SparkEffect");
				passiveBlood.SendMessage("Stackup");
				passiveBlood.SendMessage("PassiveActive", col.gameObject);
				col.transform.SendMessage("Damaged", damage);
				col.transform.GetChild(0).SendMessage("ShakeThis");
			}
		}
		else if (skillname == "Q")
		{
			if (col.tag == "EnemyCol")
			{
				Audio_SFX.Instance.PlaySound("SkillQ_Hit");
				col.transform.parent.SendMessage("SparkEffect");
				col.transform.parent.GetComponent<Rigidbody>().AddForce(new Vector3(4f, 4f, 0f), ForceMode.Impulse);
				passiveBlood.SendMessage("Stackup");
				passiveBlood.SendMessage("PassiveActive", col.gameObject);
				col.transform.parent.SendMessage("Damaged", damage);
				col.transform.parent.GetChild(0).SendMessage("ShakeThis");
			}
			else if (col.tag == "Turret")
			{
				Audio_SFX.Instance.PlaySound("SkillQ_Hit");
				col.transform.SendMessage("SparkEffect");
				passiveBlood.SendMessage("Stackup");
				passiveBlood.SendMessage("PassiveActive", col.gameObject);
				col.transform.SendMessage("Damaged", damage);
				col.transform.GetChild(0).SendMessage("ShakeThis");
			}
		}
		else if (skillname == "E")
		{
			// E deals no damage; it pushes toward negative x and applies a debuff.
			if (col.tag == "EnemyCol")
			{
				Audio_SFX.Instance.PlaySound("SkillE_Hit");
				col.transform.parent.GetComponent<Rigidbody>().AddForce(new Vector3(-6f, 6f, 0f), ForceMode.Impulse);
				col.transform.parent.GetChild(0).SendMessage("ShakeThis");
				col.transform.parent.SendMessage("Skill_E_Debuff");
			}
			else if (col.tag == "Turret")
			{
				Audio_SFX.Instance.PlaySound("SkillE_Hit");
				col.transform.GetChild(0).SendMessage("ShakeThis");
				col.transform.SendMessage("Skill_E_Debuff");
			}
		}
	}

	/// <summary>
	/// Shakes once, waits 0.05 s, adds 0.05 to ti_z and starts a fresh copy of itself, so it
	/// repeats until ti_z exceeds duration.
	/// </summary>
	private IEnumerator CameraShake()
	{
		if (ti_z <= duration)
		{
			camera.SendMessage("ShakeThis");
		}
		else
		{
			yield break;
		}
		yield return new WaitForSeconds(0.05f);
		ti_z += 0.05f;
		StartCoroutine(CameraShake());
	}

	/// <summary>
	/// x must hold at least two entries. For {2, 150} the skill is W with 150 damage; a code
	/// outside 1 to 4 keeps the previous skill but still takes the new damage.
	/// </summary>
	public void SkillActive(long[] x)
	{
		if (x[0] == 3L)
		{
			skillname = "Q";
		}
		else if (x[0] == 2L)
		{
			skillname = "W";
		}
		else if (x[0] == 1L)
		{
			skillname = "R";
		}
		else if (x[0] == 4L)
		{
			skillname = "E";
		}
		damage = x[1];
	}

	/// <summary>
	/// A re-enabled box deals no damage until SkillActive runs again.
	/// </summary>
	private void OnDisable()
	{
		damage = 0L;
	}

	public GameObject camera;

	public GameObject passiveBlood;

	private float ti_z;

	private float duration = 0.2f;

	private long damage;

	private string skillname;
}
