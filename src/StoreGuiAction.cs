using UnityEngine;
using System.Collections;
using System;
using UnityScript.Lang;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class StoreGuiAction : MonoBehaviour
{
	/// <summary>
	/// Panel that buttonPress and buttonRelease fade and scale for both the Buy and OK presses.
	/// </summary>
	private UIPanel buttonPanel;
	/// <summary>
	/// Tab header controls come in Bt/Img pairs, and a tap on either member of a pair is handled
	/// the same way in buttonEvent.
	/// </summary>
	private UIButton BloodBt1;
	private UIButton BloodImg1;
	private UIButton GoldBt1;
	private UIButton GoldImg1;
	private UIButton TokenBt1;
	private UIButton TokenImg1;
	private UIButton BloodBt2;
	private UIButton GoldBt2;
	private UIButton TokenBt2;
	/// <summary>
	/// Holds the object returned by AndroidMessage.CallBack_sms in Start; buttonEvent calls
	/// "sendMessage" on it with AndroidMessage.buyNumber.
	/// </summary>
	private AndroidJavaObject jo;
	private string success;
	private UIButton BackButton;
	/// <summary>
	/// Item controls, also in Bt/Img pairs. Which pair set is checked depends on cur: Blood* for
	/// tab 1, Gold* for tab 2, Token* for tab 3.
	/// </summary>
	private UIButton BlooditemBt1;
	private UIButton BlooditemBt2;
	private UIButton BlooditemBt3;
	private UIButton BlooditemBt4;
	private UIButton BlooditemBt5;
	private UIButton BlooditemBt6;
	private UIButton BlooditemImg1;
	private UIButton BlooditemImg2;
	private UIButton BlooditemImg3;
	private UIButton BlooditemImg4;
	private UIButton BlooditemImg5;
	private UIButton BlooditemImg6;
	private UIButton GolditemBt1;
	private UIButton GolditemBt2;
	private UIButton GolditemBt3;
	private UIButton GolditemBt4;
	private UIButton GolditemBt5;
	private UIButton GolditemBt6;
	private UIButton GolditemImg1;
	private UIButton GolditemImg2;
	private UIButton GolditemImg3;
	private UIButton GolditemImg4;
	private UIButton GolditemImg5;
	private UIButton GolditemImg6;
	private UIButton TokenitemBt1;
	private UIButton TokenitemBt2;
	private UIButton TokenitemBt3;
	private UIButton TokenitemBt4;
	private UIButton TokenitemBt5;
	private UIButton TokenitemBt6;
	private UIButton TokenitemImg1;
	private UIButton TokenitemImg2;
	private UIButton TokenitemImg3;
	private UIButton TokenitemImg4;
	private UIButton TokenitemImg5;
	private UIButton TokenitemImg6;
	private UIButton buyBt;
	private UIButton closeBt;
	private UIButton okBt;
	private UIButton money;
	private UIButton coin;
	private UIButton goldBt;
	private SpriteText goldNum;
	private UIButton tokenBt;
	private SpriteText tokenNum;
	/// <summary>
	/// Working balances, loaded from ZPlayerPrefs by getStore and written back after each local
	/// purchase; setStore shows them truncated to int.
	/// </summary>
	public float gold;
	public float token;
	/// <summary>
	/// Quantities the staged purchase will grant. Each item branch in buttonEvent zeroes the ones
	/// it does not use, so stale values from an earlier selection do not carry over.
	/// </summary>
	private int gotBloodPots;
	private float gotGold;
	private float gotToken;
	/// <summary>
	/// Prices of the staged purchase. Only spendGold is deducted in the shown code; spendMoney and
	/// spendToken go to the confirmation panel and, for spendToken, to the balance check.
	/// </summary>
	public float spendGold;
	public float spendMoney;
	public float spendToken;
	/// <summary>
	/// Selected tab: 1 blood, 2 gold, 3 token. Within this class it is only ever set to 1, 2 or 3,
	/// and it starts on the gold tab.
	/// </summary>
	private int cur = 2;
	/// <summary>
	/// Tag of the staged purchase: "Gold", "MoneyGold", "MoneyToken" or "BuyCharacter" when one can
	/// proceed, and empty or "tokenSpend" after a failed balance check. buySpendContrllor and the
	/// Buy release branch switch on it.
	/// </summary>
	public string spendType;
	public bool isEnough = true;
	/// <summary>
	/// Remembers which button got the touch-down, "Buy" or "OK", so that a later Moved or Ended
	/// phase can tell whether it should undo or complete that press.
	/// </summary>
	private string pressName = string.Empty;
	/// <summary>
	/// False only while a Buy press is being processed. The Began, Moved and Ended checks on it
	/// stop overlapping buttonEvent coroutines from starting a second purchase during the 0.3 s
	/// wait.
	/// </summary>
	private bool isFinishBuy = true;
	/// <summary>
	/// Gate for Update; it stays false until activeButton's delay ends or activeButtonImmediately
	/// is called.
	/// </summary>
	private bool canPress;
	
	/// <summary>
	/// Caches every store control by scene object name. GameObject.Find only sees active objects
	/// and returns null otherwise, so each named object must be active when Awake runs or the
	/// GetComponent call throws.
	/// </summary>
	public virtual void init()
	{
		this.buttonPanel = (UIPanel)GameObject.Find("StorePopButtonPanel").GetComponent(typeof(UIPanel));
		this.BloodBt1 = (UIButton)GameObject.Find("StoreBloodBt1").GetComponent(typeof(UIButton));
		this.BloodImg1 = (UIButton)GameObject.Find("StoreBloodImg1").GetComponent(typeof(UIButton));
		this.GoldBt1 = (UIButton)GameObject.Find("StoreGoldBt1").GetComponent(typeof(UIButton));
		this.GoldImg1 = (UIButton)GameObject.Find("StoreGoldImg1").GetComponent(typeof(UIButton));
		this.TokenBt1 = (UIButton)GameObject.Find("StoreTokenBt1").GetComponent(typeof(UIButton));
		this.TokenImg1 = (UIButton)GameObject.Find("StoreTokenImg1").GetComponent(typeof(UIButton));
		this.BloodBt2 = (UIButton)GameObject.Find("StoreBloodBt2").GetComponent(typeof(UIButton));
		this.GoldBt2 = (UIButton)GameObject.Find("StoreGoldBt2").GetComponent(typeof(UIButton));
		this.TokenBt2 = (UIButton)GameObject.Find("StoreTokenBt2").GetComponent(typeof(UIButton));
		this.BackButton = (UIButton)GameObject.Find("StoreBackBt").GetComponent(typeof(UIButton));
		this.BlooditemBt1 = (UIButton)GameObject.Find("BlooditemBt1").GetComponent(typeof(UIButton));
		this.BlooditemBt2 = (UIButton)GameObject.Find("BlooditemBt2").GetComponent(typeof(UIButton));
		this.BlooditemBt3 = (UIButton)GameObject.Find("BlooditemBt3").GetComponent(typeof(UIButton));
		this.BlooditemBt4 = (UIButton)GameObject.Find("BlooditemBt4").GetComponent(typeof(UIButton));
		this.BlooditemBt5 = (UIButton)GameObject.Find("BlooditemBt5").GetComponent(typeof(UIButton));
		this.BlooditemBt6 = (UIButton)GameObject.Find("BlooditemBt6").GetComponent(typeof(UIButton));
		this.BlooditemImg1 = (UIButton)GameObject.Find("BlooditemImg1").GetComponent(typeof(UIButton));
		this.BlooditemImg2 = (UIButton)GameObject.Find("BlooditemImg2").GetComponent(typeof(UIButton));
		this.BlooditemImg3 = (UIButton)GameObject.Find("BlooditemImg3").GetComponent(typeof(UIButton));
		this.BlooditemImg4 = (UIButton)GameObject.Find("BlooditemImg4").GetComponent(typeof(UIButton));
		this.BlooditemImg5 = (UIButton)GameObject.Find("BlooditemImg5").GetComponent(typeof(UIButton));
		this.BlooditemImg6 = (UIButton)GameObject.Find("BlooditemImg6").GetComponent(typeof(UIButton));
		this.GolditemBt1 = (UIButton)GameObject.Find("GolditemBt1").GetComponent(typeof(UIButton));
		this.GolditemBt2 = (UIButton)GameObject.Find("GolditemBt2").GetComponent(typeof(UIButton));
		this.GolditemBt3 = (UIButton)GameObject.Find("GolditemBt3").GetComponent(typeof(UIButton));
		this.GolditemBt4 = (UIButton)GameObject.Find("GolditemBt4").GetComponent(typeof(UIButton));
		this.GolditemBt5 = (UIButton)GameObject.Find("GolditemBt5").GetComponent(typeof(UIButton));
		this.GolditemBt6 = (UIButton)GameObject.Find("GolditemBt6").GetComponent(typeof(UIButton));
		this.GolditemImg1 = (UIButton)GameObject.Find("GolditemImg1").GetComponent(typeof(UIButton));
		this.GolditemImg2 = (UIButton)GameObject.Find("GolditemImg2").GetComponent(typeof(UIButton));
		this.GolditemImg3 = (UIButton)GameObject.Find("GolditemImg3").GetComponent(typeof(UIButton));
		this.GolditemImg4 = (UIButton)GameObject.Find("GolditemImg4").GetComponent(typeof(UIButton));
		this.GolditemImg5 = (UIButton)GameObject.Find("GolditemImg5").GetComponent(typeof(UIButton));
		this.GolditemImg6 = (UIButton)GameObject.Find("GolditemImg6").GetComponent(typeof(UIButton));
		this.TokenitemBt1 = (UIButton)GameObject.Find("TokenitemBt1").GetComponent(typeof(UIButton));
		this.TokenitemBt2 = (UIButton)GameObject.Find("TokenitemBt2").GetComponent(typeof(UIButton));
		this.TokenitemBt3 = (UIButton)GameObject.Find("TokenitemBt3").GetComponent(typeof(UIButton));
		this.TokenitemBt4 = (UIButton)GameObject.Find("TokenitemBt4").GetComponent(typeof(UIButton));
		this.TokenitemBt5 = (UIButton)GameObject.Find("TokenitemBt5").GetComponent(typeof(UIButton));
		this.TokenitemBt6 = (UIButton)GameObject.Find("TokenitemBt6").GetComponent(typeof(UIButton));
		this.TokenitemImg1 = (UIButton)GameObject.Find("TokenitemImg1").GetComponent(typeof(UIButton));
		this.TokenitemImg2 = (UIButton)GameObject.Find("TokenitemImg2").GetComponent(typeof(UIButton));
		this.TokenitemImg3 = (UIButton)GameObject.Find("TokenitemImg3").GetComponent(typeof(UIButton));
		this.TokenitemImg4 = (UIButton)GameObject.Find("TokenitemImg4").GetComponent(typeof(UIButton));
		this.TokenitemImg5 = (UIButton)GameObject.Find("TokenitemImg5").GetComponent(typeof(UIButton));
		this.TokenitemImg6 = (UIButton)GameObject.Find("TokenitemImg6").GetComponent(typeof(UIButton));
		this.buyBt = (UIButton)GameObject.Find("StorePopBuy").GetComponent(typeof(UIButton));
		this.closeBt = (UIButton)GameObject.Find("StorePopClose").GetComponent(typeof(UIButton));
		this.okBt = (UIButton)GameObject.Find("StorePopOk").GetComponent(typeof(UIButton));
		this.coin = (UIButton)GameObject.Find("StorePopCoin").GetComponent(typeof(UIButton));
		this.money = (UIButton)GameObject.Find("StorePopMoney").GetComponent(typeof(UIButton));
		this.goldBt = (UIButton)GameObject.Find("StoreGoldBt").GetComponent(typeof(UIButton));
		this.goldNum = (SpriteText)GameObject.Find("StoreGoldNumLb").GetComponent(typeof(SpriteText));
		this.tokenBt = (UIButton)GameObject.Find("StoreTokenBt").GetComponent(typeof(UIButton));
		this.tokenNum = (SpriteText)GameObject.Find("StoreTokenNumLb").GetComponent(typeof(SpriteText));
	}
	
	/// <summary>
	/// Pushes the gold and token fields into the labels. The (int) cast truncates, so 1234.9 gold
	/// is shown as the normalized form of 1234.
	/// </summary>
	public virtual void setStore()
	{
		this.goldNum.Text = Helper.intToStringNormalize((int)this.gold);
		this.tokenNum.Text = Helper.intToStringNormalize((int)this.token);
	}
	
	/// <summary>
	/// Reloads both balances from ZPlayerPrefs; this overwrites any unsaved change to the fields.
	/// </summary>
	public virtual void getStore()
	{
		this.gold = ZPlayerPrefs.GetFloat("Gold");
		this.token = ZPlayerPrefs.GetFloat("Token");
	}
	
	/// <summary>
	/// Applies a confirmed purchase locally according to spendType, refreshes the labels, and
	/// inside the store flow removes the loading GUI after 3 s. The Buy release branch starts it
	/// only when AndroidMessage.buyNumber is 0.
	/// </summary>
	public virtual IEnumerator buySpendContrllor()
	{
		Debug.Log("Buy Sucess");
		StoreGuiScript go = (StoreGuiScript)this.gameObject.GetComponent("StoreGuiScript");
		// The else below belongs to the inner balance test. When gold is short at Buy time,
		// nothing is deducted and the view switches to the gold tab instead.
		if (this.spendType == "Gold") if (!(this.gold < this.spendGold))
		{
			// Example: gold 800 and the 10-pot item at 500 leave gold at 300, and stored BloodPots
			// goes from 4 to 14. Afterwards gotBloodPots holds the new stored total, 14, not the
			// 10 bought.
			if (this.gotBloodPots != 0)
			{
				this.gold -= this.spendGold;
				ZPlayerPrefs.SetFloat("Gold", this.gold);
				this.gotBloodPots += ZPlayerPrefs.GetInt("BloodPots");
				ZPlayerPrefs.SetInt("BloodPots", this.gotBloodPots);
			}
		}
		else
		{
			this.cur = 2;
			this.SendMessage("setGoodsType", "Gold");
		}
		else if (this.spendType == "MoneyGold")
		{
			// Gold is added and ZPlayerPrefs.Save is called here; this branch deducts no gold,
			// token or money.
			go.showStoreConfirmPanel("购买成功 !", true, 0, string.Empty);
			if (this.gotGold != 0)
			{
				this.gold += this.gotGold;
				ZPlayerPrefs.SetFloat("Gold", this.gold);
				ZPlayerPrefs.Save();
			}
		}
		else if (this.spendType == "MoneyToken")
		{
			go.showStoreConfirmPanel("购买成功 !", true, 0, string.Empty);
			if (this.gotToken != 0)
			{
				this.token += this.gotToken;
				ZPlayerPrefs.SetFloat("Token", this.token);
			}
		}
		else if (this.spendType == "BuyCharacter")
		{
			go.showStoreConfirmPanel("购买成功 !", true, 0, string.Empty);
			// No balance test is made in this branch; the buttonEvent selection branch only allows
			// "BuyCharacter" to remain when gold was at least 12500.
			this.gold -= this.spendGold;
			ZPlayerPrefs.SetFloat("Gold", this.gold);
			ZPlayerPrefs.SetInt("RainUnlock", 1);
			// Same z of 10 that Start gives BlooditemBt4 once "RainUnlock" is 1, so the item looks
			// the same now as it will after a restart.
			int z = 10;
			Vector3 position = this.BlooditemBt4.transform.localPosition;
			position.z = z;
			this.BlooditemBt4.transform.localPosition = position;
		}
		// Runs for every spendType, including the short-balance path, so the labels always match
		// the fields.
		this.setStore();
		if (((Flow)((Flow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)))).getFlowName() == FlowName.STOREFLOW)
		{
			yield return new WaitForSeconds(3);
			EVVERIAFlowManager.getCurFlow().SendMessage("deleteLoadingGui");
		}
	}
	
	/// <summary>
	/// Press feedback: fades the panel from white to grey over 0.1 s and scales every sprite
	/// control and text under it from 1 to 1.2. buttonRelease plays the exact reverse, so calls
	/// should come in pairs.
	/// </summary>
	public virtual void buttonPress(UIPanel p)
	{
		EZPanelAction.AddFade(p, 0, 0.1f, new Color(1, 1, 1, 1f), new Color(0.5f, 0.5f, 0.5f, 1f));
		// GetComponentsInChildren includes the panel's own GameObject and, in this overload, only
		// active children.
		Component[] item = p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase));
		Component[] texts;
		int i = 0;
		for (i = 0; i < item.Length; i++) EZGUIHelper.AddTransitions(item[i].gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1f, 1f, 1f), new Vector3(1.2f, 1.2f, 1f));
		texts = p.gameObject.GetComponentsInChildren(typeof(SpriteText));
		int j = 0;
		for (j = 0; j < texts.Length; j++)
		{
			((SpriteText)texts[j]).SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
			EZGUIHelper.AddTransitions(texts[j].gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1f, 1f, 1f), new Vector3(1.2f, 1.2f, 1f));
		}
	}
	
	public virtual void buttonRelease(UIPanel p)
	{
		EZPanelAction.AddFade(p, 0, 0.1f, new Color(0.5f, 0.5f, 0.5f, 1f), new Color(1, 1, 1, 1f));
		Component[] item = p.gameObject.GetComponentsInChildren(typeof(AutoSpriteControlBase));
		Component[] texts;
		int i = 0;
		for (i = 0; i < item.Length; i++) EZGUIHelper.AddTransitions(item[i].gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1.2f, 1.2f, 1f), new Vector3(1f, 1f, 1f));
		texts = p.gameObject.GetComponentsInChildren(typeof(SpriteText));
		int j = 0;
		for (j = 0; j < texts.Length; j++)
		{
			((SpriteText)texts[j]).SetColor(new Color(1, 1, 1, 1));
			EZGUIHelper.AddTransitions(texts[j].gameObject, EZAnimation.ANIM_TYPE.Scale, 0, 0.1f, new Vector3(1.2f, 1.2f, 1f), new Vector3(1f, 1f, 1f));
		}
	}
	
	/// <summary>
	/// Handles one frame of touch input and is started anew by Update every frame. Only the first
	/// touch is used, and it is cast from the GUI camera for up to 800 units. Frames where the ray
	/// hits no collider do nothing, so a finger moved onto empty space does not release a pressed
	/// button.
	/// </summary>
	public virtual IEnumerator buttonEvent()
	{
		Ray ray = new Ray();
		RaycastHit hit = new RaycastHit();
		GameObject ob = null;
		StoreGuiScript go = (StoreGuiScript)this.gameObject.GetComponent("StoreGuiScript");
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			Camera ca = (Camera)((Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera)));
			ray = ca.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0));
			if (Physics.Raycast(ray, out hit, 800))
			{
				ob = hit.collider.gameObject;
				// Began only records and highlights Buy or OK; all store actions, including tab
				// and item picks, happen on Ended.
				if (touch.phase == TouchPhase.Began)
				{
					if (ob == ((UIButton)this.buyBt).gameObject && this.isFinishBuy)
					{
						this.buttonPress(this.buttonPanel);
						this.pressName = "Buy";
					}
					else if (ob == ((UIButton)this.okBt).gameObject)
					{
						this.buttonPress(this.buttonPanel);
						this.pressName = "OK";
					}
					else
					{
						this.pressName = string.Empty;
					}
				}
				else if (touch.phase == TouchPhase.Moved)
				{
					// Dragging off the pressed button undoes its highlight and clears pressName,
					// so a later Ended over Buy does not count as a purchase.
					if (ob != ((UIButton)this.buyBt).gameObject && this.pressName == "Buy" && this.isFinishBuy)
					{
						this.buttonRelease(this.buttonPanel);
						this.pressName = string.Empty;
					}
					else if (ob != ((UIButton)this.okBt).gameObject && this.pressName == "OK")
					{
						this.buttonRelease(this.buttonPanel);
						this.pressName = string.Empty;
					}
				}
				else if (touch.phase == TouchPhase.Ended)
				{
					if (ob == ((UIButton)this.BloodBt1).gameObject || ob == ((UIButton)this.BloodImg1).gameObject)
					{
						this.cur = 1;
						this.SendMessage("setGoodsType", "Blood");
					}
					else if (ob == ((UIButton)this.GoldBt1).gameObject || ob == ((UIButton)this.GoldImg1).gameObject)
					{
						this.cur = 2;
						this.SendMessage("setGoodsType", "Gold");
					}
					else if (ob == ((UIButton)this.TokenBt1).gameObject || ob == ((UIButton)this.TokenImg1).gameObject)
					{
						this.cur = 3;
						this.SendMessage("setGoodsType", "Token");
					}
					else if (ob == ((UIButton)this.BackButton).gameObject)
					{
						// Balances are saved before leaving, and the later BATTLEGUI refresh reads
						// them back from ZPlayerPrefs.
						ZPlayerPrefs.Save();
						EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
						// Closing depends on the current flow: store flow goes to choose flow,
						// weapon and map flows destroy the store GUI, and the battle flows also
						// refresh the battle GUI. Any other flow gets only the save and the sound.
						if (((Flow)((Flow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)))).getFlowName() == FlowName.STOREFLOW) EVVERIAFlowManager.getCurFlow().SendMessage("goChooseFlow"); else if (((Flow)((Flow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)))).getFlowName() == FlowName.WEAPONFLOW)
						{
							EVVERIAFlowManager.getCurFlow().SendMessage("dstyStoreGui");
							EVVERIAGuiManager.getGui(GuiName.WEAPONGUI).SendMessage("setData");
						}
						else if (((Flow)((Flow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)))).getFlowName() == FlowName.MAPFLOW) EVVERIAFlowManager.getCurFlow().SendMessage("dstyStoreGui"); else if (((Flow)((Flow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)))).getFlowName() == FlowName.BTLCLGFLOW)
						{
							// The battle resumes only when exactly two objects tagged "EVVERIAGui"
							// exist.
							if (GameObject.FindGameObjectsWithTag("EVVERIAGui").Length == 2) EVVERIAFlowManager.getCurFlow().SendMessage("battleResume");
							EVVERIAFlowManager.getCurFlow().SendMessage("dstyStoreGui");
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showBloodPot");
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showCoins", ZPlayerPrefs.GetFloat("Gold"));
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showToken", ZPlayerPrefs.GetFloat("Token"));
							if ((UnityEngine.Object)EVVERIAGuiManager.getGui(GuiName.WEAPONGUI) != (UnityEngine.Object)null) EVVERIAGuiManager.getGui(GuiName.WEAPONGUI).SendMessage("setData");
						}
						else if (((Flow)((Flow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow)))).getFlowName() == FlowName.KILLSHEEPFLOW)
						{
							EVVERIAFlowManager.getCurFlow().SendMessage("dstyStoreGui");
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showBloodPot");
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showCoins", ZPlayerPrefs.GetFloat("Gold"));
							EVVERIAGuiManager.getGui(GuiName.BATTLEGUI).SendMessage("showToken", ZPlayerPrefs.GetFloat("Token"));
							if ((UnityEngine.Object)EVVERIAGuiManager.getGui(GuiName.WEAPONGUI) != (UnityEngine.Object)null) EVVERIAGuiManager.getGui(GuiName.WEAPONGUI).SendMessage("setData");
						}
					}
					else if (ob == ((UIButton)this.buyBt).gameObject && this.pressName == "Buy" && this.isFinishBuy)
					{
						this.buttonRelease(this.buttonPanel);
						// Both cleared fields are left by a failed gold check in tab 1, so Buy
						// here acts as "get more gold" and opens the gold tab after the panel has
						// had 0.2 s to close.
						if (this.spendType == string.Empty && this.gotBloodPots == 0)
						{
							this.isFinishBuy = true;
							this.SendMessage("dismissStoreConfirmPanel");
							yield return new WaitForSeconds(0.2f);
							this.cur = 2;
							this.SendMessage("setGoodsType", "Gold");
						}
						else if (this.spendType == "tokenSpend" && this.gotGold == 0)
						{
							this.SendMessage("dismissStoreConfirmPanel");
							yield return new WaitForSeconds(0.2f);
							this.cur = 3;
							this.SendMessage("setGoodsType", "Token");
						}
						else
						{
							Debug.Log("CCCCCCCDDDDDDDD");
							// Locks further Buy presses until the waits below are over.
							this.isFinishBuy = false;
							EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMetalBtnClip");
							this.SendMessage("dismissStoreConfirmPanel");
							// cur is always 1, 2 or 3 here, so this block always runs.
							if (this.cur == 3 || this.cur == 1 || this.cur == 2)
							{
								yield return new WaitForSeconds(0.3f);
								// Values 2 and 3 are set by the tab 1 money items; they send the
								// purchase through jo and mark AndroidMessage.isConfirming. Value
								// 0 applies it at once. Any other value does neither, and the lock
								// is still released.
								if (AndroidMessage.buyNumber == 2 || AndroidMessage.buyNumber == 3)
								{
									Debug.Log("When is Diao Yong");
									this.jo.Call("sendMessage", AndroidMessage.buyNumber);
									AndroidMessage.isConfirming = true;
								}
								if (AndroidMessage.buyNumber == 0) this.StartCoroutine(this.buySpendContrllor());
								this.isFinishBuy = true;
							}
						}
					}
					else if (ob == ((UIButton)this.closeBt).gameObject) { AndroidMessage.buyNumber = 0; this.SendMessage("dismissStoreConfirmPanel"); } else if (ob == ((UIButton)this.goldBt).gameObject) this.setGoods(2); else if (ob == ((UIButton)this.tokenBt).gameObject) this.setGoods(3); else
					{
						// Item taps are checked only against the current tab's controls, so a
						// control from a hidden tab can't stage a purchase.
						switch (this.cur)
						{
							case 1:
								if (ob == ((UIButton)this.BlooditemBt1).gameObject || ob == ((UIButton)this.BlooditemImg1).gameObject)
								{
									this.spendType = "Gold";
									this.spendGold = 500;
									this.gotBloodPots = 10;
									this.gotToken = 0;
									this.gotGold = 0;
									// Example: gold 600 against a price of 500 opens the confirm
									// panel with 500 and "Coin". With gold 400, the staged fields
									// are cleared and a panel without the buy option is shown.
									if (!(this.gold < this.spendGold)) go.showStoreConfirmPanel("购买" + this.gotBloodPots + "只急救包？", true, this.spendGold, "Coin"); else
									{
										this.spendType = string.Empty;
										this.spendGold = 0;
										this.gotBloodPots = 0;
										go.showStoreConfirmPanel("金币不足，想要更多金币吗？", false, 0, string.Empty);
									}
								}
								else if (ob == ((UIButton)this.BlooditemBt2).gameObject || ob == ((UIButton)this.BlooditemImg2).gameObject && !AndroidMessage.isConfirming)
								{
									this.spendType = "MoneyGold";
									this.spendMoney = 2;
									this.gotToken = 0;
									this.gotGold = 20000;
									go.showStoreConfirmPanel("购买20000个金币？", true, this.spendMoney, "Money");
									// buyNumber tells the Buy release branch to route this
									// purchase through jo and not apply it locally.
									AndroidMessage.buyNumber = 2;
								}
								else if (ob == ((UIButton)this.BlooditemBt3).gameObject || ob == ((UIButton)this.BlooditemImg3).gameObject && !AndroidMessage.isConfirming)
								{
									this.spendType = "MoneyToken";
									this.spendMoney = 2;
									this.gotToken = 100;
									this.gotGold = 0;
									go.showStoreConfirmPanel("购买100个钻石？", true, this.spendMoney, "Money");
									AndroidMessage.buyNumber = 3;
								}
								else if (ob == ((UIButton)this.BlooditemBt4).gameObject || ob == ((UIButton)this.BlooditemImg4).gameObject)
								{
									this.spendType = "BuyCharacter";
									// Staged only if gold covers 12500; otherwise it falls back to
									// the cleared state that Buy turns into a jump to the gold
									// tab.
									this.spendGold = 12500;
									this.gotToken = 0;
									this.gotGold = 0;
									if (!(this.gold < this.spendGold)) go.showStoreConfirmPanel("购买克拉克？", true, this.spendGold, "Coin"); else
									{
										this.spendType = string.Empty;
										this.spendGold = 0;
										this.gotBloodPots = 0;
										go.showStoreConfirmPanel("金币不足，想要更多金币吗？", false, 0, string.Empty);
									}
								}
								else if (ob == ((UIButton)this.BlooditemBt5).gameObject || ob == ((UIButton)this.BlooditemImg5).gameObject)
								{
									this.spendType = "Gold";
									this.spendGold = 25000;
									this.gotBloodPots = 50;
									this.gotToken = 0;
									this.gotGold = 0;
									if (!(this.gold < this.spendGold)) go.showStoreConfirmPanel("购买" + this.gotBloodPots + "只急救包？", true, this.spendGold, "Coin"); else
									{
										this.spendType = string.Empty;
										this.spendGold = 0;
										this.gotBloodPots = 0;
										go.showStoreConfirmPanel("金币不足，想要更多金币吗？", false, 0, string.Empty);
									}
								}
								else if (ob == ((UIButton)this.BlooditemBt6).gameObject || ob == ((UIButton)this.BlooditemImg6).gameObject)
								{
									this.spendType = "Gold";
									this.spendGold = 50000;
									this.gotBloodPots = 100;
									this.gotToken = 0;
									this.gotGold = 0;
									if (!(this.gold < this.spendGold)) go.showStoreConfirmPanel("购买" + this.gotBloodPots + "只急救包？", true, this.spendGold, "Coin"); else
									{
										this.spendType = string.Empty;
										this.spendGold = 0;
										this.gotBloodPots = 0;
										go.showStoreConfirmPanel("金币不足，想要更多金币吗？", false, 0, string.Empty);
									}
								}
								break;
							case 2:
								// Gold items are priced in tokens. Example: token 40 against item
								// 1's 30 shows a confirm with 30. With token 20, spendType becomes
								// "tokenSpend" and gotGold 0, and Buy then opens the token tab.
								if (ob == ((UIButton)this.GolditemBt1).gameObject || ob == ((UIButton)this.GolditemImg1).gameObject)
								{
									this.spendType = "MoneyGold";
									this.spendToken = 30;
									this.gotGold = 6000;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotToken = 0;
									if (!(this.token < this.spendToken)) go.showStoreConfirmPanel("购买 " + Helper.intToStringNormalize((int)this.gotGold) + "个钻石？", true, this.spendToken, "Coin"); else
									{
										this.spendType = "tokenSpend";
										this.spendToken = 0;
										this.gotGold = 0;
										go.showStoreConfirmPanel("钻石不足，想要更多钻石吗？", false, 0, string.Empty);
									}
								}
								else if (ob == ((UIButton)this.GolditemBt2).gameObject || ob == ((UIButton)this.GolditemImg2).gameObject)
								{
									this.spendType = "MoneyGold";
									this.spendToken = 55;
									this.gotGold = 11000;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotToken = 0;
									if (!(this.token < this.spendToken)) go.showStoreConfirmPanel("购买 " + Helper.intToStringNormalize((int)this.gotGold) + "个钻石？", true, this.spendToken, "Coin"); else
									{
										this.spendType = "tokenSpend";
										this.spendToken = 0;
										this.gotGold = 0;
										go.showStoreConfirmPanel("钻石不足，想要更多钻石吗？", false, 0, string.Empty);
									}
								}
								else if (ob == ((UIButton)this.GolditemBt3).gameObject || ob == ((UIButton)this.GolditemImg3).gameObject)
								{
									this.spendType = "MoneyGold";
									this.spendToken = 120;
									this.gotGold = 24000;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotToken = 0;
									if (!(this.token < this.spendToken)) go.showStoreConfirmPanel("购买 " + Helper.intToStringNormalize((int)this.gotGold) + "个钻石？", true, this.spendToken, "Coin"); else
									{
										this.spendType = "tokenSpend";
										this.spendToken = 0;
										this.gotGold = 0;
										go.showStoreConfirmPanel("钻石不足，想要更多钻石吗？", false, 0, string.Empty);
									}
								}
								else if (ob == ((UIButton)this.GolditemBt4).gameObject || ob == ((UIButton)this.GolditemImg4).gameObject)
								{
									this.spendType = "MoneyGold";
									this.spendToken = 260;
									this.gotGold = 32650;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotToken = 0;
									if (!(this.token < this.spendToken)) go.showStoreConfirmPanel("购买 " + Helper.intToStringNormalize((int)this.gotGold) + "个钻石？", true, this.spendToken, "Coin"); else
									{
										this.spendType = "tokenSpend";
										this.spendToken = 0;
										this.gotGold = 0;
										go.showStoreConfirmPanel("钻石不足，想要更多钻石吗？", false, 0, string.Empty);
									}
								}
								else if (ob == ((UIButton)this.GolditemBt5).gameObject || ob == ((UIButton)this.GolditemImg5).gameObject)
								{
									this.spendType = "MoneyGold";
									this.spendToken = 700;
									this.gotGold = 140000;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotToken = 0;
									if (!(this.token < this.spendToken)) go.showStoreConfirmPanel("购买 " + Helper.intToStringNormalize((int)this.gotGold) + "个钻石？", true, this.spendToken, "Coin"); else
									{
										this.spendType = "tokenSpend";
										this.spendToken = 0;
										this.gotGold = 0;
										go.showStoreConfirmPanel("钻石不足，想要更多钻石吗？", false, 0, string.Empty);
									}
								}
								else if (ob == ((UIButton)this.GolditemBt6).gameObject || ob == ((UIButton)this.GolditemImg6).gameObject)
								{
									this.spendType = "MoneyGold";
									this.spendToken = 1500;
									this.gotGold = 300000;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotToken = 0;
									if (!(this.token < this.spendToken)) go.showStoreConfirmPanel("购买 " + Helper.intToStringNormalize((int)this.gotGold) + "个钻石？", true, this.spendToken, "Coin"); else
									{
										this.spendType = "tokenSpend";
										this.spendToken = 0;
										this.gotGold = 0;
										go.showStoreConfirmPanel("钻石不足，想要更多钻石吗？", false, 0, string.Empty);
									}
								}
								break;
							case 3:
								// Token items are priced in spendMoney, so no balance check is
								// made before the confirm panel opens.
								if (ob == ((UIButton)this.TokenitemBt1).gameObject || ob == ((UIButton)this.TokenitemImg1).gameObject)
								{
									this.spendType = "MoneyToken";
									this.spendMoney = 1;
									this.gotToken = 10;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotGold = 0;
									go.setItemBlack(1, false);
									go.showStoreConfirmPanel("购买" + Helper.intToStringNormalize((int)this.gotToken) + "个钻石？", true, this.spendMoney, "Money");
								}
								else if (ob == ((UIButton)this.TokenitemBt2).gameObject || ob == ((UIButton)this.TokenitemImg2).gameObject)
								{
									this.spendType = "MoneyToken";
									this.spendMoney = 2;
									this.gotToken = 25;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotGold = 0;
									go.setItemBlack(2, false);
									go.showStoreConfirmPanel("购买" + Helper.intToStringNormalize((int)this.gotToken) + "个钻石？", true, this.spendMoney, "Money");
								}
								else if (ob == ((UIButton)this.TokenitemBt3).gameObject || ob == ((UIButton)this.TokenitemImg3).gameObject)
								{
									this.spendType = "MoneyToken";
									this.spendMoney = 4;
									this.gotToken = 55;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotGold = 0;
									go.setItemBlack(3, false);
									go.showStoreConfirmPanel("购买" + Helper.intToStringNormalize((int)this.gotToken) + "个钻石？", true, this.spendMoney, "Money");
								}
								else if (ob == ((UIButton)this.TokenitemBt4).gameObject || ob == ((UIButton)this.TokenitemImg4).gameObject)
								{
									this.spendType = "MoneyToken";
									this.spendMoney = 8;
									this.gotToken = 120;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotGold = 0;
									go.setItemBlack(4, false);
									go.showStoreConfirmPanel("购买" + Helper.intToStringNormalize((int)this.gotToken) + "个钻石？", true, this.spendMoney, "Money");
								}
								else if (ob == ((UIButton)this.TokenitemBt5).gameObject || ob == ((UIButton)this.TokenitemImg5).gameObject)
								{
									this.spendType = "MoneyToken";
									this.spendMoney = 10;
									this.gotToken = 150;
									this.spendGold = 0;
									this.gotBloodPots = 0;
									this.gotGold = 0;
									go.setItemBlack(5, false);
									go.showStoreConfirmPanel("购买" + Helper.intToStringNormalize((int)this.gotToken) + "个钻石？", true, this.spendMoney, "Money");
								}
								break;
						}
					}
					// Runs after every Ended touch that hit a collider, whatever was tapped.
					go.setAllItemBlackFalse();
				}
			}
		}
	}
	
	/// <summary>
	/// Switches the tab and tells the sibling StoreGuiScript through setGoodsType; values other
	/// than 1, 2 and 3 are ignored.
	/// </summary>
	public virtual void setGoods(int i)
	{
		if (i == 1)
		{
			this.cur = 1;
			this.SendMessage("setGoodsType", "Blood");
		}
		else if (i == 2)
		{
			this.cur = 2;
			this.SendMessage("setGoodsType", "Gold");
		}
		else if (i == 3)
		{
			this.cur = 3;
			this.SendMessage("setGoodsType", "Token");
		}
	}
	
	public virtual void Awake()
	{
		this.init();
	}
	
	/// <summary>
	/// getStore must come before setStore so the labels show stored balances. Blood items 5 and 6
	/// always get z 10, and item 4 gets it only after the character is unlocked.
	/// </summary>
	public virtual void Start()
	{
		this.getStore();
		this.setStore();
		this.StartCoroutine(this.activeButton());
		int z = 10;
		Vector3 position5 = this.BlooditemBt5.transform.localPosition;
		position5.z = z;
		this.BlooditemBt5.transform.localPosition = position5;
		Vector3 position6 = this.BlooditemBt6.transform.localPosition;
		position6.z = z;
		this.BlooditemBt6.transform.localPosition = position6;
		if (ZPlayerPrefs.GetInt("RainUnlock") == 1)
		{
			Vector3 position4 = this.BlooditemBt4.transform.localPosition;
			position4.z = z;
			this.BlooditemBt4.transform.localPosition = position4;
		}
		this.jo = AndroidMessage.CallBack_sms();
	}
	
	/// <summary>
	/// Input stays ignored for the first 0.5 s after Start; activeButtonImmediately is the variant
	/// with no delay.
	/// </summary>
	public virtual IEnumerator activeButton()
	{
		Debug.Log("aaaaaaaa");
		yield return new WaitForSeconds(0.5f);
		this.canPress = true;
	}
	
	public virtual void activeButtonImmediately()
	{
		this.canPress = true;
	}
	
	/// <summary>
	/// A new buttonEvent coroutine starts every frame, so coroutines from earlier frames can still
	/// be waiting while newer ones run.
	/// </summary>
	public virtual void Update()
	{
		if (this.canPress) this.StartCoroutine(this.buttonEvent());
	}
	
	/// <summary>
	/// Shows the failure text in the confirm panel and logs it; staged purchase fields, buyNumber
	/// and isConfirming are left as they are.
	/// </summary>
	public virtual void CancelConfirm()
	{
		StoreGuiScript go = (StoreGuiScript)this.gameObject.GetComponent("StoreGuiScript");
		go.showStoreConfirmPanel("购买失败!", true, 0, string.Empty);
		Debug.Log("发送失败!");
	}
	
	public virtual void Main()
	{
	}
}
