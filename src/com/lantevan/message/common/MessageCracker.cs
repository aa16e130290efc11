/*
 * Routes a received Thrift message to the typed onMessage overload that matches the index the
 * factory reports for it, and passes the caller's context object along. The overloads are empty
 * virtual hooks, so a subclass overrides only those it needs; indexes other than 1 to 3 are
 * ignored.
 */
using FLConnector.ClientAPI;
using Thrift.Protocol;
namespace com.lantevan.message.common
{
		public class MessageCracker :IGameMessageCracker
		{
				private  IGameMessageFactory msgFactory;
				public MessageCracker (IGameMessageFactory factory)
				{
						msgFactory = factory;
				}

				public void dispatch (TBase msg, object obj)
				{

						// Each cast relies on the factory's index; if the index does not match the
						// message's actual type, the cast throws InvalidCastException.
						switch (msgFactory.getIndex (msg)) {
						case 1:
								
								{
										Lantevan.common.AssetBean castMsg = (Lantevan.common.AssetBean)(msg);
				 

										this.onMessage (castMsg, obj); 
								}
								break;
						 
						case 2:
								
								{
										Lantevan.common.AssetVersionInfo castMsg = (Lantevan.common.AssetVersionInfo)(msg);
				 

										this.onMessage (castMsg, obj); 
								}
								break;
						 
						case 3:
								
								{
										Lantevan.common.QuartzJob castMsg = (Lantevan.common.QuartzJob)(msg);
				 

										this.onMessage (castMsg, obj); 
								}
								break;
						 
			 
			   
						default:
								break;
			 
						}

				}

				public virtual void onMessage (Lantevan.common.AssetBean msg, object obj)
				{
				}

				public virtual void onMessage (Lantevan.common.AssetVersionInfo msg, object obj)
				{
				}

				public virtual void onMessage (Lantevan.common.QuartzJob msg, object obj)
				{
				}
		}
}
