/*
 * Numbers its child checkpoints in order and keeps the index of the last one reached in a static
 * field, which outlives this instance. On Start, if a checkpoint was reached, the object named
 * rigid_bike is moved to that child's position and rotation; Reset sets the index back to -1.
 */
using UnityEngine;

public class CheckPointController : MonoBehaviour
	{
	public static CheckPointController obj;

	static int lasttriggered=-1;
	GameObject[] checkpoints;

	static GameObject main;
 Vector3 savedposition;
 Vector3 savedrotation;

	void Awake()
		{
		obj=this;
		main=gameObject;
		}

		void Start()
		{
		Init();

		bike=GameObject.Find("rigid_bike");

		if(bike!=null)
		   {
				if(TrigPos()!=null && lasttriggered>=0)
				{
					bike.transform.position=TrigPos().position;
					bike.transform.eulerAngles=TrigPos().eulerAngles;
				}

		  }

		 }

		GameObject bike;

		public int TriggeredIndex()
		{

			return lasttriggered;

		}


		void Init()
		{
			checkpoints=new GameObject[transform.childCount];

	for(int i=0;i<transform.childCount;i++)
			{
				checkpoints[i]=transform.GetChild(i).gameObject;
				checkpoints[i].GetComponent<CheckPoint>().index=i;
			}
		}

		/// <summary>
		/// pos and rot go unused, because TrigPos reads the child's own transform instead.
		/// </summary>
		public void CallTrigger(int indx,Vector3 pos,Vector3 rot)
		{
			lasttriggered=indx;
		}

		public static void Reset()
		{
			lasttriggered=-1;
		}
		public static Transform TrigPos()
		{
			Transform trn=null;
			if(lasttriggered!=-1)
			{
				trn=main.transform.GetChild(lasttriggered);

			}


			return trn;
		}

	}
