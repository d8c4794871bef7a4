/*
 * Shows a yellow damage splash with a random offset and size that moves along local -Z and grows
 * for 0.1 s, then reverses and shrinks until it is destroyed at 0.2 s. Update flips both speeds
 * once, when the timer that Start armed runs out.
 */
using UnityEngine;

[System.Serializable]
public class LoseBlood : MonoBehaviour {

	private float moveSpeed;
	private float scaleSpeed;
	private float existTime;
	private EvveriaTimer loseBloodTimer;
	
	public virtual void Awake()
	{
		moveSpeed=2f;
		scaleSpeed = 2f;
		existTime = 0.2f;
		loseBloodTimer = new EvveriaTimer();
	}
	
	public virtual void Start ()
	{
		gameObject.SendMessage("setEffectName",EffectName.LOSEBLOOD);
		loseBloodTimer.setTime(Time.time+existTime*0.5f);
		
		gameObject.renderer.material.SetColor("_Color",new Color(1,0.9f,0.2f,1));
		
		transform.Translate(Random.Range(-0.5f,0.5f),Random.Range(0,0.5f),0);
		transform.localScale = new Vector3(Random.Range(0.5f,1),Random.Range(0.5f,1),1);
		
		Destroy(gameObject,existTime);
	}
	
	public virtual void Update()
	{
		if(loseBloodTimer.isTimeUp())
		{
			//转向下降
			moveSpeed=-2f;
			scaleSpeed = -2f;
			loseBloodTimer.setTime(Time.time+1000);//关闭计时

		}

		
		transform.Translate(0,0,-moveSpeed*Time.deltaTime);
		// With a speed of 2, each axis grows by about 0.2 over the first 0.1 s and then loses
		// about the same amount.
		transform.localScale = transform.localScale + new Vector3(scaleSpeed*Time.deltaTime,scaleSpeed*Time.deltaTime,0);
		
	}
	

	public virtual void Main ()
	{
	}
}
