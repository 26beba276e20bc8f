/*
 * Keeps the street-fight combo clip playing on this object's Animation component by restarting it
 * whenever it stops; with ExecuteInEditMode, this also happens in the editor.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class robo_animationCheck_free : MonoBehaviour {

	private Animation anim;
	private string[] loops = new[] { "loop_idle", "loop_run_funny", "loop_walk_funny" };
	private string[] combos = new[] { "cmb_street_fight" };
	private string[] kick = new[] { "kick_jump_right", "kick_lo_right" };
	private string[] punch = new[] { "punch_hi_left", "punch_hi_right" };
	private string[] rest = new[] { "def_head", "final_head", "jump", "xhit_body", "xhit_head" };
	public robo_animationCheck_free () {}
	public virtual void Start () {

	}
	
	public virtual void Update () {
		// Checked every frame; Play is called only once the clip has stopped, so a running clip is
		// never restarted mid-play.
		if (!GetComponent<Animation>().IsPlaying("cmb_street_fight")) GetComponent<Animation>().Play("cmb_street_fight");
	}
	
	public virtual void Main () {}
}
