/*
 * On entry by an object named char_anim, gives each Body object a gravity Rigidbody of mass Mass,
 * destroys it seven seconds later, then calls Triggered on any assigned crane.
 */
using UnityEngine;


    public class BreakTrigger : MonoBehaviour
	{
	   public GameObject[] Body;
		Rigidbody rb;
		public CraneOperator crane;

		public int Mass=1;

	    void Start ()
		{

	    }

		void OnTriggerEnter (Collider other)
		{
			if(other.name=="char_anim")
			{
				if(rb==null)
				{
					for (int i=0;i<Body.Length;i++)
					{
					rb=Body[i].AddComponent<Rigidbody>();
					rb.useGravity=true;
					rb.mass=Mass;
					DestroyBody(Body[i]);
					}

				}
			 if(crane!=null)
				{
				crane.Triggered();

				}

			}

		}

		void DestroyBody(GameObject g)
		{
		Destroy(g,7);
		}
	}
