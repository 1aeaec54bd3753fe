/*
 * Base for HTTP POST requests. Send builds a form by reflection from the payload's DataField
 * properties, then runs a coroutine on the OnlineManager singleton that waits up to TIMEOUT
 * seconds for the response. A JSON response whose result is OK counts as success, and
 * ProcessResponse lets a subclass turn that response into a result object. Finish passes success
 * and result to the stored callback. A subclass returning false from FinishOnProcess must call
 * Finish itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public abstract class OnlineRequest
{
    private const float TIMEOUT = 10; //seconds
    /// <summary>
    /// When the SERVER_URL environment variable is set, it replaces the built-in base address; each
    /// request appends its Path to it.
    /// </summary>
    public static readonly string SERVER_URL = Environment.GetEnvironmentVariable("SERVER_URL") ?? "http://203.0.113.10:8080/service/";
    
    /// <summary>
    /// Each instance holds one callback, so a second Send on the same instance replaces it.
    /// </summary>
    private Action<bool, object> callback;

    protected static readonly Type DATA_FIELD_ATTR_TYPE = typeof(DataFieldAttribute);

    protected abstract string Path { get; }

    protected virtual bool AddSecret {
        get { return true; }
    }

    protected virtual bool FinishOnProcess {
        get { return true; }
        set { }
    }

    public void Send(object data, Action<bool, object> callback = null) {

		// The form is built before the coroutine starts, so payload values are read at send time.
		WWWForm formData = ProcessData(new WWWForm(), data);

        this.callback = callback;

		// The coroutine is hosted on the OnlineManager singleton because this class is not a
		// MonoBehaviour.
		Singleton<OnlineManager>.Instance.StartCoroutine(RequestRoutine(formData));
    }


    protected string GenerateSecret(long id) {
        byte[] bytes = new byte[4];
        new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bytes);
        // The remainder falls in 0 to 89999, so value ranges from 10000 to 99999. For example, a
        // random 12345 and an id of 2 return 24690.
        int value = 10000 + (int)(BitConverter.ToUInt32(bytes, 0) % 90000);
        return (value * id).ToString();
    }

    protected virtual object ProcessResponse(Dictionary<string, object> responseDict) {
        return null;
    }

    protected virtual WWWForm ProcessData(WWWForm formData, object data) {

        //* output message
        System.Text.StringBuilder debugOut = new System.Text.StringBuilder();
        debugOut.AppendLine(GetType().Name);

        if (data != null) {

            Type type = data.GetType();

            // Static properties are included too, and GetValue ignores the instance argument for
            // them.
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static);

            for (int i = 0; i < properties.Length; i++) {

                if (properties[i].GetGetMethod() != null) {
                    DataFieldAttribute[] attr = (DataFieldAttribute[])properties[i].GetCustomAttributes(DATA_FIELD_ATTR_TYPE, true);

                    // Only the first DataField attribute's key is used.
                    if (attr != null && attr.Length > 0) {

                        var value = properties[i].GetValue(data, null);

                        debugOut.AppendFormat("{0} = {1}\n", attr[0].Key, (value == null ? "null" : value.ToString()));

                        // Null values are logged but left out of the form, so the field is simply
                        // absent from the request.
                        if (value != null) {

                            formData.AddField(attr[0].Key, value.ToString());
                        }

                    }
                }
            }
        }

        Utils.DebugLog(debugOut.ToString());

        return formData;
    }

    private IEnumerator RequestRoutine(WWWForm formData) {
        WWW www = new WWW(SERVER_URL + Path, formData);

        float elapsed = 0.0f;

        // elapsed sums Time.deltaTime, which is scaled frame time, so the limit stretches or
        // shrinks with Time.timeScale.
        while (!www.isDone && elapsed < TIMEOUT) {
            elapsed += Time.deltaTime;
            yield return null;
        }

        bool success = false;
        object result = null;

        // A reported error takes precedence over a finished download. A request still running
        // after the timeout reaches the final branch.
        if (!String.IsNullOrEmpty(www.error)) {
            Debug.LogError(www.error);
        } else if (www.isDone) {

            Utils.DebugLog(GetType().Name + " - Response received: " + www.text);

            var responseDict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;

            if (responseDict != null) {
                object resultObject;

                // A missing result key short-circuits before ToString, so only a result whose text
                // is OK succeeds.
                success = responseDict.TryGetValue("result", out resultObject) && resultObject.ToString() == "OK";

                if (success) {
                    result = ProcessResponse(responseDict);
                }
            } else {
                Debug.LogError("No response from server");
            }
        } else {
            Debug.LogError("Request timed out");
        }

        // With the default true, every path through the routine, including errors and timeouts,
        // reaches the callback.
        if (FinishOnProcess) {
            Finish(success, result);
        }
    }

    protected void Finish(bool success, object result) {
        if (callback != null) {

            callback(success, result);

        }
    }
}
