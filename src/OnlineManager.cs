/*
 * Turns a request type into a request object. The TypeAttribute on the enum member names the
 * OnlineRequest subclass, which is created by reflection and sent.
 */
using System;
using UnityEngine;

public class OnlineManager : Singleton<OnlineManager>
{ 


 	public void Send(OnlineRequestType requestType, OnlineData data = null, Action<bool, object> callback = null) {

			// An invalid payload reports failure to the callback right away, with no network call.
			if (!data.Invalid) {

				var typeAttr = Utils.GetAttr<TypeAttribute, OnlineRequestType>(requestType);

				// Without a usable attribute nothing is sent and the callback is never called.
				if (typeAttr != null && typeAttr.Type != null) {

					var request = Activator.CreateInstance(typeAttr.Type) as OnlineRequest;

					if (request != null) {
						request.Send(data, callback);
					} else {
						Debug.LogError("Could not create request of type " + requestType);
					}
				}

			} else {
				
				if (callback != null) {
					callback(false, null);
				}
				
			}

	}
}
