using UnityEngine;

/// <summary>
/// Holds an inspector-set level name, total level count and icons. This class does not use them
/// itself.
/// </summary>
public class LevelManager : MonoBehaviour
{

    //to set the level name and total levels
    public string Level;
    public int TotalLevels;
    public GameObject[] LevelIcons;

    void Awake()
    {
    }
}
