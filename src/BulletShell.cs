/*
 * Animates an ejected shell casing by hand, without physics. Awake picks a random velocity, Start
 * spins the shell randomly and schedules destruction after 5 seconds, and each Update integrates
 * gravity. Reaching y 0 counts as a bounce, and after two bounces the shell stops moving.
 */
using UnityEngine;

[System.Serializable]
public class BulletShell : MonoBehaviour
{
private BulletShellName  bulletShellName;
private Vector3          bsVelocity;
private float           gravityAcc;
private int              dropTime ;
 
public void   setBulletShellName ( BulletShellName  bsName  )
{
	bulletShellName = bsName;
}

public void   setBsVelocity ( Vector3  bsVel  )
{
	bsVelocity = bsVel;
}

//弹壳从开始降落到达地板开始增加向上速度
public void   drop ()
{
	Vector3  nextPosition;
	nextPosition = new Vector3();
	if(dropTime < 2)
	{
		nextPosition = transform.position + bsVelocity*Time.deltaTime;
		if(nextPosition.y <= 0)  
		{
			// A bounce halves horizontal speed and reflects vertical speed at 20%, so (2, -3, 0)
			// becomes (1, 0.6, 0); the shell is not moved on that frame.
			bsVelocity = new Vector3(bsVelocity.x*0.5f,-bsVelocity.y*0.2f,bsVelocity.z*0.5f);
			dropTime ++;
		}
		else
			transform.position = nextPosition;
		
		bsVelocity.y = bsVelocity.y + gravityAcc*Time.deltaTime;	
	}	
}
	
public void Awake ()
{
	bulletShellName = BulletShellName.NONE;	
	bsVelocity = new Vector3(Random.Range(-2f,2f),Random.Range(0.8f,1),Random.Range(-2f,2f));
	gravityAcc = -9.8f;
	dropTime = 0;
}
	
public void Start ()
{
	transform.Rotate(new Vector3(0,Random.Range(0f,360f),0));
	Destroy(gameObject ,5);
}

public void Update ()
{
	drop();
}
public void Main (){}
}
