// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient (GET, or a form-urlencoded POST), started at once and polled through isDone.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    public sealed class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task task;
        byte[] data;
        string err;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            task = Run(url, form);
            lock (pending) pending.Add(task);
        }

        // While a request is in flight, a frame lasts at most FrameTime of real time, so simulated timeouts match real ones.
        static readonly List<Task> pending = new List<Task>();
        internal static void Pace()
        {
            Task[] tasks;
            lock (pending) { pending.RemoveAll(t => t.IsCompleted); tasks = pending.ToArray(); }
            if (tasks.Length > 0) Task.WaitAny(tasks, (int)(StandIn.Host.FrameTime * 1000));
        }

        async Task Run(string url, WWWForm form)
        {
            try
            {
                // The phone here has no network but this machine: other hosts answer as an offline phone would.
                if (!new Uri(url).IsLoopback) throw new HttpRequestException("no network: " + new Uri(url).Host);
                using var resp = form == null ? await client.GetAsync(url).ConfigureAwait(false)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e) { err = e.GetBaseException().Message; data = new byte[0]; }
        }

        public bool isDone => task.IsCompleted;
        public string error => isDone ? err : null;
        public byte[] bytes => data;
        public string text => System.Text.Encoding.UTF8.GetString(data);
        public void Dispose() { }
    }
}
