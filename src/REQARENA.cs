/*
 * Requests arena data with an empty body. Reply parsing is inherited from UINFO, since no
 * parseBody override appears here.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class REQARENA : UINFO
{
	public REQARENA () {}
	
	public override JsonData makeBody()
	{ 
		StringBuilder sb = new StringBuilder();
		JsonWriter wr = new JsonWriter(sb);
		
		wr.WriteObjectStart();
		wr.WriteObjectEnd();
		
		return JsonMapper.ToObject(sb.ToString());
	}
}
