/*
 * A persistent MonoBehaviour that posts request objects to the game server as JSON and hands each
 * reply to an HttpEventDelegation. Request stamps the common BASE fields, serializes the object,
 * and starts a coroutine that posts the body, builds an object of the request's own class, fills
 * it from the reply text and passes it on. Initialize must run first, because it sets both the
 * static instance that Get returns and the delegation object that every reply is handed to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

public class HttpProcess : MonoBehaviour
{
	public static HttpProcess Get()
	{
		if (HttpProcess.mHttpProcess != null)
		{
			return HttpProcess.mHttpProcess;
		}
		return null;
	}

	public void Initialize()
	{
		HttpProcess.mHttpProcess = base.GetComponent<HttpProcess>();
		this.mHttpEventDelegation = new HttpEventDelegation();
	}

	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	/// <summary>
	/// Overwrites media, ver, tt, cmd and at on the passed object itself; cmd becomes the class
	/// name, which OnResponse later matches on.
	/// </summary>
	public void Request(object tr, string url = "https://game-api.example:843/api", bool indicate = true)
	{
		this.mUrl = url;
		((BASE)tr).media = "A";
		((BASE)tr).ver = Application.version;
		((BASE)tr).tt = GlobalVariables.gTester;
		((BASE)tr).cmd = tr.GetType().Name;
		((BASE)tr).at = GlobalVariables.gAT;
		string @namespace = tr.GetType().Namespace;
		string name = tr.GetType().Name;
		string json = ((BASE)tr).toJson();
		this.Request(url, @namespace, name, json, indicate);
	}

	private void Request(string url, string NameSpace, string ClassName, string data, bool indicate)
	{
		base.StartCoroutine(this.Request(url, NameSpace, ClassName, data));
	}

	private IEnumerator Request(string url, string NameSpace, string ClassName, string data)
	{
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/json");
		WWW www = new WWW(url, Encoding.UTF8.GetBytes(data), headers);
		yield return www;
		if (www.error != null)
		{
			this.mHttpEventDelegation.OnResponseError(www.error);
		}
		else
		{
			string replyText = www.text;
			// The reply text is copied out before Dispose releases the WWW object.
			www.Dispose();
			this.dispose = true;
			Assembly assembly = Assembly.GetExecutingAssembly();
			// The reply type is looked up by the namespace and name of the request's class; a type
			// in the global namespace is looked up by its name alone.
			Type type = assembly.GetType(string.IsNullOrEmpty(NameSpace) ? ClassName : NameSpace + "." + ClassName);
			object reply = Activator.CreateInstance(type);
			// A reply that fails to parse raises the same error dialog as a transport failure.
			if (((BASE)reply).fromJson(replyText))
			{
				this.mHttpEventDelegation.OnResponse(reply);
			}
			else
			{
				this.mHttpEventDelegation.OnResponseError(replyText);
			}
		}
		yield break;
	}

	private static HttpProcess mHttpProcess = null;

	private HttpEventDelegation mHttpEventDelegation;

	private bool dispose;

	private string mUrl = string.Empty;
}
