/*
 * Marks a checkpoint reached the first time char_anim enters it, and reports the position and
 * rotation of that collider's great-grandparent to the shared controller. If the checkpoint has a
 * child effect, it lifts the effect's second child and hides the effect three seconds later.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
	{
	  public int index=-1;

		bool activated;

		GameObject eff;

		void Start ()
		{

		}

		void OnTriggerEnter (Collider other)
		{
			if(other.name=="char_anim" & !activated)
			{
				activated=true;
				CheckPointController.obj.CallTrigger(index,other.transform.parent.parent.parent.position,other.transform.parent.parent.parent.eulerAngles);
				print("CheckPoint Triggered "+index+"name:"+other.transform.parent.parent.parent.name);

				if(transform.childCount>0)
				{
				  eff=transform.GetChild(0).gameObject;
				 GameObject eff2=eff.transform.GetChild(1).gameObject;
				 iTween.MoveTo(eff2,iTween.Hash("y",eff2.transform.position.y+5,"time",1.0f));

				  Invoke("HideEff",3);

				}
			}

		}


	         void HideEff()
			{
			eff.SetActive(false);
			}


	}
