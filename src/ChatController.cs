/*
 * Turns two chat server messages into local effects. A send response shows an error dialog only
 * when its result code is nonzero. Each incoming chat message is republished as the
 * CHAT_GET_MESSAGE event with its type, uid and msg.
 */
using UnityEngine;
using ProtoBuf;

public class ChatController : BaseController<ChatController>
{

	private NetworkManager net;
	private Chat.HPChatSendRes chatSendRes;

	/// <summary>
	/// One event object serves every incoming message, so its three parameters are set again before
	/// each Send.
	/// </summary>
	private EventData ChatResEda = new EventData ("CHAT_GET_MESSAGE");

	public ChatController(){
		net = BaseSingle<NetworkManager>.GetInstance ();
		AddListener ();
	}

	protected override void AddListener(){
		net.AddListener (6001, OnChatResHandle);
		net.AddListener (6002, OnChatSendResHandle);
	}

	private void OnChatSendResHandle(SocketProtoEventData e){
		chatSendRes = Serializer.Deserialize <Chat.HPChatSendRes> (e.stream);
		if (chatSendRes.result != 0) {
			DialogUI.ShowDialog ("错误", ErrorConst.GetErrorMsg (chatSendRes.result));
		}
	}

	private void OnChatResHandle(SocketProtoEventData e){
		Chat.HPChatRes data = Serializer.Deserialize <Chat.HPChatRes> (e.stream);
		ChatResEda.SetParameter ("type", data.type);
		ChatResEda.SetParameter ("uid", data.uid);
		ChatResEda.SetParameter ("msg", data.msg);
		ChatResEda.Send ();
	}
}
