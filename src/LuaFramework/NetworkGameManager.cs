/*
 * Connects one game socket to the Lua "NetworkGame" module. Messages arrive through AddEvent into
 * a static queue, and each Update drains that queue to the facade as "DispatchGameMessage"
 * commands before updating the socket itself. The socket client is created lazily and registered
 * in Awake. DeleteConect rebuilds the client, drops queued messages and queues a disconnect event,
 * while OnInit and Unload forward to Lua.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    public class NetworkGameManager : Manager
    {

        //游戏
        static Queue<KeyValuePair<int, ByteBuffer>> sEvents_Game = new Queue<KeyValuePair<int, ByteBuffer>>();

        SocketClient socket_Game;                                          //socket实体
        private SocketClient SocketGameClient {
            // Creates a SocketClient on first access, so after DeleteConect clears socket_Game the
            // next access builds a new client.
            get {
                if (socket_Game == null) {
                    socket_Game = new SocketClient(1);
                }
                return socket_Game;
            }
        }
        void Awake()
        {
            Init();
        }

        void Init()
        {
            SocketGameClient.OnRegister();
        }

        public void OnInit()
        {
            CallMethod("Start");
        }

        public void Unload()
        {
            CallMethod("Unload");
        }

        /// <summary>
        /// 执行Lua方法
        /// </summary>
        public object[] CallMethod(string func, params object[] args)
        {
            return Util.CallMethod("NetworkGame", func, args); 
        }

        /// <summary>
        /// 添加到事件队列,游戏出来的事件
        /// </summary>
        /// <param name="iEvent"></param>
        public static void AddEvent(int _event, ByteBuffer data) 
        {
            // The queue is static and shared by every instance; nothing is delivered until the
            // next Update drains it.
            sEvents_Game.Enqueue(new KeyValuePair<int, ByteBuffer>(_event, data));
        }




        void Update()
        {

            //游戏消息处理
            if (sEvents_Game.Count > 0)
            {
                // Drains every queued message in one frame, in arrival order, before the socket's
                // own Update runs.
                while (sEvents_Game.Count > 0)
                {
                    KeyValuePair<int, ByteBuffer> _event = sEvents_Game.Dequeue();
                    facade.SendMessageCommand("DispatchGameMessage", _event);
                }
            }
            SocketGameClient.Update();
        }



        /// <summary>
        /// 连服务器动作
        /// </summary>
        public void SendConnect() 
        {
            SocketGameClient.SendConnect();
        }
        /// <summary>
        /// 断开网络
        /// </summary>
        public void DeleteConect()
        {
            // Removes the old socket, then clears the field so the property builds and registers a
            // fresh client. It replaces the queue to drop undelivered messages, then queues
            // DisconnectId with an empty buffer so the next Update dispatches a disconnect.
            SocketGameClient.OnRemove();        //关闭网络连接
            socket_Game = null;
            SocketGameClient.OnRegister();
            sEvents_Game = null;
            sEvents_Game = new Queue<KeyValuePair<int, ByteBuffer>>();        //清除受到的消息
            AddEvent(SocketClient.DisconnectId, new ByteBuffer());
        }

        /// <summary>
        /// 发送SOCKET消息
        /// </summary>
        /// <param name="buffer"></param>
        public void SendMessage(ByteBuffer buffer) {
            SocketGameClient.SendMessage(buffer);
        }




        /// <summary>
        /// 当ApplicationQuit时
        /// </summary>
        void OnDestroy()
        {
            SocketGameClient.OnRemove();
            Debug.Log("~NetworkGameManager was destroy");
        }

        public bool IsConnected() 
        {
            Debug.Log("SocketGameClient.IsConnected");
            return SocketGameClient.IsConnected();
        }
    }

}
