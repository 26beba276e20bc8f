using UnityEngine;

/// <summary>
/// Has no members, so attaching it adds no behavior.
/// </summary>
public class DirectorThree : MonoBehaviour {

}
