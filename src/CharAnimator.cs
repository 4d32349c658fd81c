/*
 * Holds two neck Transform references; its Start and Update do nothing.
 */
using UnityEngine;

public class CharAnimator : MonoBehaviour
{
	
	public Transform neck;
	public Transform c_neck;


	
	
	void Start ()
	{

		
	}
	
	

	void Update()
	{



	}
	
}
