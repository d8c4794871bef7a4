/*
 * At Start, sends this object's light scripts the POINTLIGHT name.
 */
using UnityEngine;

//点状光源
public class PointLight : MonoBehaviour {

	//表层主程序开始初始化
	public virtual void Start() {
		gameObject.SendMessage("setLightName" , LightName.POINTLIGHT);
	}
}
