using UnityEngine;

public class OnMouseDownN : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnMouseDown()
    {
        // Taps are ignored while the pause or fail panel shows, so pause never reopens.
        if (UIManager.Instance.Pause.activeInHierarchy)
            return;
        if (UIManager.Instance.Fail.activeInHierarchy)
            return;
            UIManager.Instance.OnPauseBtnClick();
            transform.parent.gameObject.SetActive(false);
    }
}
