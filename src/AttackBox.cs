using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttackBox : MonoBehaviour
{
	private void Awake()
	{
	}

	/// <summary>
	/// The skill letter set by SkillActive picks the hit effect. Enemies are reached through the
	/// collider's parent, and turrets through the collider itself.
	/// </summary>
	private void OnTriggerEnter(Collider col)
	{
		if (this.skillname == "R")
		{
			if (col.tag == "EnemyCol")
			{
				col.transform.parent.SendMessage("SparkEffect");
				// Positive x pushes the target forward, while skill E uses negative x to pull it
				// back.
				col.transform.parent.GetComponent<Rigidbody>().AddForce(new Vector3(3f, 8f, 0f), ForceMode.Impulse);
				col.transform.parent.SendMessage("DeffenceIgnore");
				col.transform.parent.SendMessage("Damaged", this.damage);
				col.transform.parent.GetChild(0).SendMessage("ShakeThis");
				this.ti_z = 0f;
				base.StartCoroutine(this.CameraShake());
			}
			else if (col.tag == "Turret")
			{
				col.transform.SendMessage("SparkEffect");
				col.transform.SendMessage("DeffenceIgnore");
				col.transform.SendMessage("Damaged", this.damage);
				col.transform.GetChild(0).SendMessage("ShakeThis");
				this.ti_z = 0f;
				base.StartCoroutine(this.CameraShake());
			}
		}
		else if (this.skillname == "W")
		{
			if (col.tag == "EnemyCol")
			{
				// Range with int arguments excludes the upper bound, so this picks 1, 2 or 3, one
				// for each voice clip.
				int num = UnityEngine.Random.Range(1, 4);
				if (num == 1)
				{
					Audio_Voice.Instance.PlaySound("Skill_W1");
				}
				else if (num == 2)
				{
					Audio_Voice.Instance.PlaySound("Skill_W2");
				}
				else if (num == 3)
				{
					Audio_Voice.Instance.PlaySound("Skill_W3");
				}
				Audio_SFX.Instance.PlaySound("SkillW_Hit");
				col.transform.parent.SendMessage("SparkEffect");
				col.transform.parent.GetComponent<Rigidbody>().AddForce(new Vector3(5f, 2f, 0f), ForceMode.Impulse);
				// Stackup runs before PassiveActive, so the passive sees this hit's stack.
				this.passiveBlood.SendMessage("Stackup");
				this.passiveBlood.SendMessage("PassiveActive", col.gameObject);
				col.transform.parent.SendMessage("Damaged", this.damage);
				col.transform.parent.GetChild(0).SendMessage("ShakeThis");
			}
			else if (col.tag == "Turret")
			{
				int num2 = UnityEngine.Random.Range(1, 4);
				if (num2 == 1)
				{
					Audio_Voice.Instance.PlaySound("Skill_W1");
				}
				else if (num2 == 2)
				{
					Audio_Voice.Instance.PlaySound("Skill_W2");
				}
				else if (num2 == 3)
				{
					Audio_Voice.Instance.PlaySound("Skill_W3");
				}
				Audio_SFX.Instance.PlaySound("SkillW_Hit");
				col.transform.SendMessage("SparkEffect");
				this.passiveBlood.SendMessage("Stackup");
				this.passiveBlood.SendMessage("PassiveActive", col.gameObject);
				col.transform.SendMessage("Damaged", this.damage);
				col.transform.GetChild(0).SendMessage("ShakeThis");
			}
		}
		else if (this.skillname == "Q")
		{
			if (col.tag == "EnemyCol")
			{
				Audio_SFX.Instance.PlaySound("SkillQ_Hit");
				col.transform.parent.SendMessage("SparkEffect");
				col.transform.parent.GetComponent<Rigidbody>().AddForce(new Vector3(4f, 4f, 0f), ForceMode.Impulse);
				this.passiveBlood.SendMessage("Stackup");
				this.passiveBlood.SendMessage("PassiveActive", col.gameObject);
				col.transform.parent.SendMessage("Damaged", this.damage);
				col.transform.parent.GetChild(0).SendMessage("ShakeThis");
			}
			else if (col.tag == "Turret")
			{
				Audio_SFX.Instance.PlaySound("SkillQ_Hit");
				col.transform.SendMessage("SparkEffect");
				this.passiveBlood.SendMessage("Stackup");
				this.passiveBlood.SendMessage("PassiveActive", col.gameObject);
				col.transform.SendMessage("Damaged", this.damage);
				col.transform.GetChild(0).SendMessage("ShakeThis");
			}
		}
		else if (this.skillname == "E")
		{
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
	/// Reschedules itself every 0.05 s until ti_z passes duration, so with 0.2 s the camera gets
	/// five shake messages; a hit resets ti_z to zero, which lengthens a running shake.
	/// </summary>
	private IEnumerator CameraShake()
	{
		if (this.ti_z <= this.duration)
		{
			this.camera.SendMessage("ShakeThis");
		}
		else
		{
			yield break;
		}
		yield return new WaitForSeconds(0.05f);
		this.ti_z += 0.05f;
		base.StartCoroutine(this.CameraShake());
		yield break;
	}

	/// <summary>
	/// x[0] selects the skill (1=R, 2=W, 3=Q, 4=E) and x[1] is the damage. Any other code keeps the
	/// previous skill name.
	/// </summary>
	public void SkillActive(long[] x)
	{
		if (x[0] == 3L)
		{
			this.skillname = "Q";
		}
		else if (x[0] == 2L)
		{
			this.skillname = "W";
		}
		else if (x[0] == 1L)
		{
			this.skillname = "R";
		}
		else if (x[0] == 4L)
		{
			this.skillname = "E";
		}
		this.damage = x[1];
	}

	/// <summary>
	/// The damage is cleared when the box is disabled, so it must be set again through SkillActive
	/// before each use.
	/// </summary>
	private void OnDisable()
	{
		this.damage = 0L;
	}

	public GameObject camera;

	public GameObject passiveBlood;

	private float ti_z;

	private float duration = 0.2f;

	private long damage;

	private string skillname;
}
