using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SLua;


/// <summary>
/// 小工具
/// Provides basic functionality for writing unity applications.
/// </summary>
[CustomLuaClassAttribute()]
public class UnityEngineTools
{

	public static string bindString = "" ;

	/**
		退出游戏
		 */
    public static void Quit(string str)
    {
		Application.Quit();
    }

	public static void OpenURL(string url)
	{
		Application.OpenURL(url);
	}

	/**
		获取平台id
		 */
   public static int platform(string url)
   {
		return (int)Application.platform;
   }

	/**
	SLua调试小工具
	 */
	public static void  Log(string  info)
	{
		Debug.Log(info);
	}

	public static void  LogWarning(string  info)
	{
		Debug.LogWarning(info);
	}

	public static void  LogError(string  info)
	{
		Debug.LogError(info);
	}


    /**
		得到一个字符串的长度
		（从text字体，到 字符串 的长度）
		 */
	public static float GetStrFontlenByText(Text uiText,string str)
	{
		uiText.font.RequestCharactersInTexture(str, uiText.fontSize, uiText.fontStyle);
		
		CharacterInfo characterInfo;
		float totalLen = 0f;
		for (int i=0; i< str.Length ; i++)
		{
			uiText.font.GetCharacterInfo(str[i],out characterInfo,uiText.fontSize,uiText.fontStyle);
			totalLen+= characterInfo.advance;
		}
		return totalLen;
	}

	//IOS支付后丢单时的数据刷新
	public static void IOSPay_GetLostOrder()
	{
#if UNITY_IPHONE
		object_c.ObjectCCallback.IOSPay_GetLostOrder ();
#endif
	}

	public static void IOSPay_DelOrderNum(string order)
	{
#if UNITY_IPHONE
		object_c.ObjectCCallback.IOSPay_DelOrderNum (order);
#endif
	}
    
    /**
     * 创建一个GameObject ,为UnityEngine.Object.Instantiate返回的类型
     */
    public static GameObject Instantiate(GameObject go)
    {
		return UnityEngine.Object.Instantiate<GameObject>(go);
    }

	public static void Destroy(GameObject target){
			UnityEngine.Object.Destroy(target);
	}

	public static void DestroyMono(UnityEngine.Object target){
		UnityEngine.Object.Destroy(target);
	}

	public static void DestroyImmediate(GameObject target){
		UnityEngine.Object.DestroyImmediate(target);
	}

}

//-----------------------------事件-----------------

public class EffectDelegate
{
	public delegate void OnEffectEvent(effect.EffectObject pEffectObject);
	public static event OnEffectEvent OnModelCreateEvent;
}
