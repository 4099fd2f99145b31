/*
 * Applies mail server messages to MailManager. A new-mail notice sets HasNew to true only when its
 * result code is zero, and a mail list response goes whole to FillMail.
 */
using UnityEngine;
using ProtoBuf;

public class MailController : BaseController<MailController>
{
	private NetworkManager net;

	public MailController()
	{
		net = BaseSingle<NetworkManager>.GetInstance ();
		AddListener ();
	}

	protected override void AddListener(){
		net.AddListener (8001, OnNewMailHandle);
		net.AddListener (8002, OnGetMailResultHandle);
	}

	//有新邮件
	private void OnNewMailHandle(SocketProtoEventData e){
		Extra.HPMailNewRes res = Serializer.Deserialize<Extra.HPMailNewRes> (e.stream);
		BaseSingle<MailManager>.GetInstance ().HasNew = res.result == 0;
	}

	private void OnGetMailResultHandle(SocketProtoEventData e){
		Extra.HPMailGetRes res = Serializer.Deserialize<Extra.HPMailGetRes> (e.stream);
		BaseSingle<MailManager>.GetInstance ().FillMail (res);
	}
}
