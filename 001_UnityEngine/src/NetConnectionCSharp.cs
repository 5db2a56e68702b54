/*
 * Runs a TCP client link that exchanges protobuf messages framed by a 12-byte head. SendMsg adds
 * requests to the shared m_CSMsgCToSend list, which a sender thread drains in order and writes to
 * the stream. A receiver thread buffers incoming bytes, cuts frames, decodes their bodies and
 * queues them in m_packetQueue. Update drives the connect and retry state machine, starts both
 * threads once an asynchronous connect succeeds, and raises one NetEvent per queued response.
 * ConnectServer must be called first to set the address and callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using csproto;
using ProtoBuf;
using UnityEngine;

public class NetConnectionCSharp : NetConnectionBase
{
	private class ReceiverThread : NetThread
	{
		private const uint MaxPacketSize = 262144u;

		private const uint MinPacketSize = 12u;

		private byte[] m_recBufReal;

		private byte[] m_recBuf;

		/// <summary>
		/// Number of valid bytes at the start of m_recBuf; reads append at this offset and each
		/// parsed frame is removed from the front.
		/// </summary>
		private int m_recBufOffset;

		private NetConnectionCSharp m_NetConnection;

		public ReceiverThread(NetworkStream stream, NetConnectionCSharp netSys)
			: base(stream)
		{
			m_recBufReal = new byte[262144L];
			m_recBuf = new byte[262144L];
			m_recBufOffset = 0;
			m_NetConnection = netSys;
		}

		/// <summary>
		/// Alternates reading and parsing until SetTerminateFlag is called; the flag is only
		/// checked between passes.
		/// </summary>
		protected override void Main()
		{
			while (!IsTerminateFlagSet())
			{
				ReadFromStream();
				ScanPackets();
			}
		}

		protected void ReadFromStream()
		{
			// Reading only when DataAvailable keeps Read from blocking, so the loop keeps checking
			// the terminate flag; when idle it sleeps 16 ms instead of spinning.
			if (NetStream.DataAvailable)
			{
				try
				{
					// Read fills only the free tail of the buffer, so at most 262144 bytes are
					// held; a failed read is logged and the loop goes on.
					m_recBufOffset += NetStream.Read(m_recBuf, m_recBufOffset, m_recBuf.Length - m_recBufOffset);
				}
				catch (Exception ex)
				{
					Debugger.LogError(ex.ToString());
				}
			}
			else
			{
				System.Threading.Thread.Sleep(16);
			}
		}

		protected void ScanPackets()
		{
			// scanNext is never set to true, so each call parses at most one frame. Further buffered
			// frames wait for the next loop in Main.
			bool scanNext;
			do
			{
				scanNext = false;
				// Under 12 bytes the head is incomplete; continue jumps to the loop test, which is
				// false, so the call returns without consuming anything.
				if ((long)m_recBufOffset < 12L)
				{
					continue;
				}
				int headLength = 12;
				byte[] headBytes = new byte[headLength];
				Array.Copy(m_recBuf, headBytes, headBytes.Length);
				CSMsgHead cSMsgHead = new CSMsgHead();
				int unpackResult = cSMsgHead.unpack(headBytes, Consts.CS_PROTO_VERSION);
				// A failed unpack is only logged; the length check below still runs on whatever
				// the head holds.
				if (unpackResult != 0)
				{
					Debugger.LogError("cmdid = " + cSMsgHead.CmdID);
					Debugger.LogError("CNetSysScan packet Head error: " + unpackResult);
				}
				// A body longer than 262132 bytes (buffer size minus head) could never fit, so all
				// buffered bytes are discarded rather than waiting forever.
				if (cSMsgHead.PkgLength > (uint)(m_recBuf.Length - headLength))
				{
					Debugger.LogError("cmdid = " + cSMsgHead.CmdID);
					Debugger.LogError("CNetSysScan packet length error: " + cSMsgHead.PkgLength);
					m_recBufOffset = 0;
					break;
				}
				int bodyLength = (int)cSMsgHead.PkgLength;
				// Incomplete frame: the bytes stay buffered until more data arrives.
				if (m_recBufOffset < headLength + bodyLength)
				{
					break;
				}
				// ToArray copies just bodyLength bytes after the head, so the cipher and decoder
				// work on a copy and the buffer can be shifted afterwards.
				MemoryStream memoryStream = new MemoryStream(m_recBuf, headLength, bodyLength);
				byte[] bodyBytes = memoryStream.ToArray();
				if (GS_CLIENT_ENCRYPT.Equals(1))
				{
					NetThread.Cipher(ref bodyBytes, key);
				}
				memoryStream = new MemoryStream(bodyBytes);
				CSMsgResBody body = null;
				try
				{
					body = Serializer.Deserialize<CSMsgResBody>(memoryStream);
				}
				catch (Exception ex)
				{
					Debugger.LogError("cmdid = " + cSMsgHead.CmdID);
					Debugger.LogError("CNetSys:scan packet body error:" + ex.Message);
					Debugger.LogError("CNetSys:scan packet body error:" + ex.StackTrace);
					Debugger.LogError("CNetSys:scan packet body error:" + (ex.InnerException != null ? ex.InnerException.Message : string.Empty));
				}
				CSMsgResponse cSMsgResponse = new CSMsgResponse();
				cSMsgResponse.Head = cSMsgHead;
				cSMsgResponse.Body = body;
				// A body that failed to decode is not raised; its frame is dropped below as a good one's is.
				if (body != null) m_NetConnection.EnqueueRespondMsg(cSMsgResponse);
				// Moves the unparsed remainder to the front. Example: 100 bytes buffered and a
				// frame of 12 + 40 = 52, so 48 bytes shift to index 0 and the offset becomes 48.
				int frameLength = headLength + bodyLength;
				if (m_recBufOffset > frameLength)
				{
					int srcIndex = frameLength;
					int dstIndex = 0;
					while (srcIndex < m_recBufOffset)
					{
						m_recBuf[dstIndex] = m_recBuf[srcIndex];
						srcIndex++;
						dstIndex++;
					}
					m_recBufOffset -= frameLength;
				}
				else
				{
					m_recBufOffset = 0;
				}
			}
			while (scanNext && !IsTerminateFlagSet());
		}
	}

	private class SenderThread : NetThread
	{
		private const int MaxPacketSize = 262144;

		/// <summary>
		/// The same list as the connection's m_CSMsgCToSend; SendMsg adds under a lock on it, and
		/// this thread removes under the same lock.
		/// </summary>
		private List<CSMsgRequest> m_msgToSend;

		private NetConnectionCSharp m_connectCSharp;

		private byte[] buffer = new byte[262144];

		public SenderThread(NetworkStream stream, List<CSMsgRequest> msgToSend, TcpClient client, NetConnectionCSharp netconnection)
			: base(stream)
		{
			m_msgToSend = msgToSend;
			m_connectCSharp = netconnection;
		}

		protected override void Main()
		{
			while (!IsTerminateFlagSet())
			{
				bool queueEmpty = false;
				CSMsgRequest cSMsgRequest = null;
				// Only taking the oldest request is under the lock; serializing and writing happen
				// outside it so SendMsg is not held up by socket I/O.
				lock (m_msgToSend)
				{
					if (m_msgToSend.Count > 0)
					{
						cSMsgRequest = m_msgToSend[0];
						m_msgToSend.RemoveAt(0);
					}
					else
					{
						queueEmpty = true;
					}
				}
				if (cSMsgRequest != null)
				{
					// The sequence number is read from the connection at send time, replacing the
					// one SendMsg stored.
					cSMsgRequest.Head.MsgSeq = m_connectCSharp.MsgSeq;
					MemoryStream memoryStream = new MemoryStream();
					Serializer.Serialize(memoryStream, cSMsgRequest.Body);
					long bodyLength = memoryStream.Length;
					try
					{
						byte[] bodyBytes = new byte[bodyLength];
						memoryStream.Position = 0L;
						memoryStream.Read(bodyBytes, 0, bodyBytes.Length);
						if (GS_CLIENT_ENCRYPT.Equals(1))
						{
							NetThread.Cipher(ref bodyBytes, key);
						}
						int pkgLength = bodyBytes.Length;
						// The length in the head is the byte count after the cipher; the head goes
						// out as length, command id and sequence, then the body.
						cSMsgRequest.Head.PkgLength = (uint)pkgLength;
						Writer.Write((uint)bodyBytes.Length);
						Writer.Write(cSMsgRequest.Head.CmdID);
						Writer.Write(cSMsgRequest.Head.MsgSeq);
						NetStream.Write(bodyBytes, 0, pkgLength);
						NetStream.Flush();
					}
					catch (IOException ex)
					{
						Debugger.LogError("CNetSys:SenderThread, Main: " + ex.Message);
						Debugger.LogError("CNetSys:SenderThread, Main: " + ex.StackTrace);
						Debugger.LogError("CNetSys:SenderThread, Main: " + ex.InnerException.Message);
					}
				}
				// Sleeps 15 ms only when nothing was queued, so queued messages are written back
				// to back.
				if (queueEmpty)
				{
					System.Threading.Thread.Sleep(15);
				}
			}
		}
	}

	private string m_ip = "1.2.3.4";

	private int m_port;

	/// <summary>
	/// Responses from the receiver thread waiting for Update to dispatch them; access is locked on
	/// the queue itself.
	/// </summary>
	private Queue<CSMsgResponse> m_packetQueue;

	private TcpClient m_tcpClient;

	private ConnectCallBack m_connetCallback;

	/// <summary>
	/// Retries left before giving up; reset to 10 by ConnectServer and by each successful connect.
	/// </summary>
	private int m_retryTimes = 10;

	/// <summary>
	/// Time of the last disconnect or retry attempt; a retry starts only delayConnectionTime (10 s)
	/// after it.
	/// </summary>
	private float disconnnectTime;

	private float delayConnectionTime = 10f;

	/// <summary>
	/// Status passed to the connect callback; a retry sets ReConnSuccess so a later success reports
	/// a reconnection and raises NetReconnected.
	/// </summary>
	private ConnectionStatus m_connStatus = ConnectionStatus.ConnSuccess;

	private ReceiverThread m_receiver;

	private SenderThread m_sender;

	public NetConnectionCSharp()
	{
		m_packetQueue = new Queue<CSMsgResponse>();
	}

	private void EnqueueRespondMsg(CSMsgResponse msg)
	{
		lock (m_packetQueue)
		{
			m_packetQueue.Enqueue(msg);
		}
	}

	/// <summary>
	/// Drains every queued response, raising one NetEvent per message with its command id; the lock
	/// is held while handlers run, so the receiver waits to enqueue meanwhile. Without an EventMgr
	/// the messages are dequeued and dropped.
	/// </summary>
	private void TriggerEvent()
	{
		lock (m_packetQueue)
		{
			while (m_packetQueue.Count > 0)
			{
				CSMsgResponse body = m_packetQueue.Dequeue();
				EventManager eventMgr = GameSystem.EventMgr;
				if (eventMgr != null)
				{
					eventMgr.TriggerEvent(new NetEvent(body.Head.CmdID, body));
				}
			}
		}
	}

	public override void SendMsg(CSMsgReqBody msg, int iCmdId, uint iSeqID = 0u)
	{
		// Without a live socket the message is dropped with a warning, not queued.
		if (!IsConnected())
		{
			Debugger.LogWarning("无法进入游戏，没有网络.");
			return;
		}
		CSMsgRequest cSMsgRequest = new CSMsgRequest();
		cSMsgRequest.Head.CmdID = iCmdId;
		// An iSeqID of 0 means the connection's current MsgSeq is used.
		cSMsgRequest.Head.MsgSeq = ((iSeqID == 0) ? MsgSeq : iSeqID);
		cSMsgRequest.Body = msg;
		lock (m_CSMsgCToSend)
		{
			m_CSMsgCToSend.Add(cSMsgRequest);
		}
	}

	public override bool IsConnected()
	{
		return m_tcpClient != null && m_tcpClient.Connected;
	}

	public override void ConnectServer(string ip, int port, ConnectCallBack ConnetCallback)
	{
		// Disconnect runs first because it clears the previous callback; setting the new one
		// before it would lose it.
		Disconnect();
		m_connetCallback = ConnetCallback;
		m_ip = ip;
		m_port = port;
		m_retryTimes = 10;
		ServerConnecting();
		Debugger.Log("ConnectServer IP = {0}; Port ={1}", m_ip, m_port);
	}

	public override void Disconnect()
	{
		if (m_tcpClient != null)
		{
			CloseConnect();
		}
		// NetDisconnected is raised and the time stamped even when there was no client; NetState
		// is left as it was.
		disconnnectTime = UnityEngine.Time.time;
		GameSystem.EventMgr.TriggerEvent(new SysEvent(EEventType.NetDisconnected, NetType, null));
	}

	public override void Update()
	{
		base.Update();
		UpdateNetState();
		TriggerEvent();
		SendHello();
	}

	/// <summary>
	/// State machine run once per Update. Connecting with a live socket starts both threads and
	/// reports success; ConnectServerError reports failure and moves to DisConnected; a dropped
	/// Connected socket raises NetDropped; DisConnected moves to ReTry; ReTry waits 10 s between
	/// attempts and after 10 attempts reports ConnFailure and closes.
	/// </summary>
	private void UpdateNetState()
	{
		// Once CloseConnect has nulled the client nothing here runs, so the machine stays idle
		// until ConnectServer is called again.
		if (m_tcpClient == null)
		{
			return;
		}
		if (NetState == ENetStateType.Connecting && IsConnected())
		{
			StartSendThread();
			StartReceiveThread();
			if (m_connetCallback != null)
			{
				m_connetCallback((int)m_connStatus);
			}
			if (m_connStatus == ConnectionStatus.ReConnSuccess)
			{
				GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.NetReconnected));
			}
			m_connStatus = ConnectionStatus.ConnSuccess;
			m_retryTimes = 10;
			NetState = ENetStateType.Connected;
			Debugger.Log("Net Connected!!!!!!");
		}
		else if (NetState == ENetStateType.ConnectServerError)
		{
			if (m_connetCallback != null)
			{
				m_connStatus = ConnectionStatus.ConnFailure;
				m_connetCallback((int)m_connStatus);
			}
			NetState = ENetStateType.DisConnected;
		}
		else if (NetState == ENetStateType.Connected && !IsConnected())
		{
			GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.NetDropped));
			NetState = ENetStateType.ReTry;
		}
		else if (NetState == ENetStateType.DisConnected)
		{
			NetState = ENetStateType.ReTry;
		}
		else
		{
			// Connecting without a connected socket yet lands here and waits for the callback to
			// change NetState.
			if (NetState != ENetStateType.ReTry)
			{
				return;
			}
			// Example: dropped at t = 30 s, the next attempt starts at t = 40 s; each attempt
			// restamps the time, so attempts come at least 10 s apart.
			if (UnityEngine.Time.time - disconnnectTime < delayConnectionTime)
			{
				return;
			}
			disconnnectTime = UnityEngine.Time.time;
			if (m_retryTimes > 0)
			{
				m_connStatus = ConnectionStatus.ReConnSuccess;
				RetryConnect();
				m_retryTimes--;
				return;
			}
			m_connStatus = ConnectionStatus.ConnFailure;
			if (m_connetCallback != null)
			{
				m_connetCallback((int)m_connStatus);
			}
			CloseConnect();
			NetState = ENetStateType.DisConnected;
		}
	}

	private void RetryConnect()
	{
		// false keeps the callback so the final outcome of the retries is still reported; the
		// client is nulled, so ServerConnecting builds a new one.
		CloseConnect(false);
		GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.NetRetry));
		ServerConnecting();
	}

	private void ServerConnecting()
	{
		string ip = m_ip;
		AddressFamily addrFamily = AddressFamily.InterNetwork;
		Network.GetIPType(m_ip, out ip, out addrFamily);
		// A client is reused only if one still exists; after CloseConnect a new one is built with
		// the address family found above.
		if (m_tcpClient == null)
		{
			m_tcpClient = new TcpClient(addrFamily);
		}
		// Completes on another thread in CallBackMethod, which only changes NetState (or closes a
		// client dropped meanwhile). Update acts on the new state, so Connecting is set first.
		NetState = ENetStateType.Connecting;
		m_tcpClient.BeginConnect(ip, m_port, CallBackMethod, m_tcpClient);
	}

	private void SetTerminateFlag()
	{
		if (m_sender != null)
		{
			m_sender.SetTerminateFlag();
		}
		if (m_receiver != null)
		{
			m_receiver.SetTerminateFlag();
		}
	}

	private void WaitTermination()
	{
		if (m_sender != null)
		{
			m_sender.WaitTermination();
		}
		if (m_receiver != null)
		{
			m_receiver.WaitTermination();
		}
	}

	private void StartReceiveThread()
	{
		if (m_tcpClient != null)
		{
			// Each connect gets new threads bound to the current client's stream.
			m_receiver = new ReceiverThread(m_tcpClient.GetStream(), this);
			m_receiver.Run();
		}
	}

	private void StartSendThread()
	{
		if (m_tcpClient != null)
		{
			m_sender = new SenderThread(m_tcpClient.GetStream(), m_CSMsgCToSend, m_tcpClient, this);
			m_sender.Run();
		}
	}

	private void CloseConnect(bool clearCallback = true)
	{
		if (m_tcpClient != null)
		{
			// Both threads are flagged before either is waited on, and both stop before the stream
			// they use is closed.
			SetTerminateFlag();
			WaitTermination();
			// If the connect is still pending, the client is left open here; its callback then
			// finds it is no longer m_tcpClient and closes it.
			if (m_tcpClient.Connected)
			{
				m_tcpClient.GetStream().Close();
				m_tcpClient.Close();
			}
			m_tcpClient = null;
			if (clearCallback)
			{
				m_connetCallback = null;
			}
		}
	}

	private void CallBackMethod(IAsyncResult asyncresult)
	{
		NetConnectionCSharp netConnectionCSharp = this;
		// The client that began this connect, which ConnectServer may have dropped for a new one since.
		TcpClient mTcpClient = asyncresult.AsyncState as TcpClient;
		if (mTcpClient != netConnectionCSharp.m_tcpClient)
		{
			// Its result is ended and it is closed; the state is the new connect's.
			try
			{
				mTcpClient.EndConnect(asyncresult);
			}
			catch (SocketException)
			{
			}
			mTcpClient.Close();
			return;
		}
		// Client is null once the socket has been closed, so the attempt counts as failed.
		if (mTcpClient.Client == null)
		{
			netConnectionCSharp.NetState = ENetStateType.ConnectServerError;
		}
		else if (!mTcpClient.Connected)
		{
			netConnectionCSharp.NetState = ENetStateType.ConnectServerError;
		}
		else
		{
			// Applies socket options from the base class; any failure marks the connect as failed,
			// except a SocketException with error code 10055, which is treated as set.
			bool optionsSet = false;
			try
			{
				mTcpClient.NoDelay = true;
				mTcpClient.ReceiveBufferSize = TcpClientReceiveBufferSize;
				mTcpClient.ReceiveTimeout = TcpClientReceiveTimeout;
				mTcpClient.SendBufferSize = TcpClientSendBufferSize;
				mTcpClient.SendTimeout = TcpClientSendTimeout;
				optionsSet = true;
			}
			catch (Exception ex)
			{
				optionsSet = false;
				if (ex is SocketException)
				{
					SocketException socketException = (SocketException)ex;
					if (socketException.ErrorCode == 10055)
					{
						optionsSet = true;
					}
				}
				Debugger.LogError("CNetSys:CallBackMethod: exception " + ex.Message);
			}
			finally
			{
				if (!optionsSet)
				{
					netConnectionCSharp.NetState = ENetStateType.ConnectServerError;
				}
			}
		}
		// EndConnect completes the asynchronous call once the outcome has been recorded in
		// NetState.
		try
		{
			mTcpClient.EndConnect(asyncresult);
		}
		catch (SocketException)
		{
			// A refused connect is already ConnectServerError above; an exception left on this thread would end the program.
		}
	}
}
