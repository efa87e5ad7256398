/*
 * Signs tokens with HMAC-SHA256 under a key that a background thread replaces every ten minutes,
 * and keeps the previous key so that signatures made before a renewal can still be recomputed.
 * Start loads the saved keys and renews at once if needed, then starts a worker that checks once a
 * second. Callers and the worker share the keys and their HMAC objects, which are only swapped or
 * used under m_lockObject. Each renewal writes both keys and its time back through the DAO.
 */
using System;
using System.Security.Cryptography;
using System.Threading;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    public class SecretService : ISecretService
    {
        static readonly ILogger s_logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        readonly IGuid m_guid;

        readonly IThread m_thread;

        readonly ISecretDataDao m_secretDataDao;

        readonly object m_lockObject = new object();

        readonly IDateTime m_dateTime;

        readonly IRandom m_random;

        readonly TimeSpan m_renewInterval = TimeSpan.FromMinutes(10);

        byte[] m_authenticationSecret;

        byte[] m_authenticationSecretPrev;

        HMACSHA256 m_hmac256;

        HMACSHA256 m_hmac256Prev;

        Thread m_thread1;

        DateTime m_lastRenewTime;

        /// <summary>
        /// Clock, random bytes, GUIDs and sleeping all go through these abstractions. The keys stay
        /// null until Start runs, so signing before Start fails.
        /// </summary>
        internal SecretService(ISecretDataDao secretDataDao, IDateTime dateTime, IRandom random, IGuid guid, IThread thread)
        {
            m_dateTime = dateTime;
            m_random = random;
            m_guid = guid;
            m_thread = thread;
            m_secretDataDao = secretDataDao;
        }

        public string GetToken()
        {
            return m_guid.NewGuid().ToString();
        }

        public string GetSignature(string token)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                throw new ArgumentOutOfRangeException(nameof(token), "token不能为空字符串！");
            }

            byte[] inputData = System.Text.Encoding.UTF8.GetBytes(token);
            byte[] outputData;
            // RenewSecret replaces and disposes the HMAC objects, so hashing holds the same lock
            // to avoid using one mid-swap.
            using (TimedLock.Lock(m_lockObject))
            {
                outputData = m_hmac256.ComputeHash(inputData);
            }

            string outputString = Convert.ToBase64String(outputData);
            return outputString;
        }

        /// <summary>
        /// Same as GetSignature but uses the key in force before the last renewal. Right after the
        /// first renewal both keys are identical.
        /// </summary>
        public string GetSignaturePrev(string token)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                throw new ArgumentOutOfRangeException(nameof(token), "token不能为空字符串！");
            }

            byte[] inputData = System.Text.Encoding.UTF8.GetBytes(token);
            byte[] outputData;
            using (TimedLock.Lock(m_lockObject))
            {
                outputData = m_hmac256Prev.ComputeHash(inputData);
            }

            string outputString = Convert.ToBase64String(outputData);
            return outputString;
        }

        public void Start()
        {
            // Persisted keys are loaded before the worker starts. With no file, keys are created here
            // before the worker starts, because m_lastRenewTime is still its default and the interval
            // has long elapsed.
            LoadData();
            m_lastRenewTime = RenewSecret(m_lastRenewTime);

            m_thread1 = new Thread(Proc)
            {
                Name = "SecretService工作线程",
                IsBackground = true
            };
            m_thread1.Start();

            s_logger.LogInformation("SecretService已启动。");
        }

        public void Stop()
        {
            string name = m_thread1.Name;

            // The abort surfaces in Proc as ThreadAbortException, which ends its loop, and Join
            // waits for the thread to finish.
            m_thread1.Abort();
            m_thread1.Join();

            s_logger.LogDebug("成功关闭线程{0}！", name);
        }

        internal void LoadData()
        {
            SecretData secretData = m_secretDataDao.Load();

            if (secretData != null)
            {
                m_authenticationSecret = secretData.AuthenticationSecret;
                m_authenticationSecretPrev = secretData.AuthenticationSecretPrev;
                m_hmac256 = new HMACSHA256(m_authenticationSecret);
                m_hmac256Prev = new HMACSHA256(m_authenticationSecretPrev);
                m_lastRenewTime = secretData.LastRenewTime;
            }
        }

        void Proc()
        {
            // The worker keeps its own copy of the time, and m_lastRenewTime is not updated after
            // Start.
            DateTime lastRenewTime = m_lastRenewTime;
            while (true)
            {
                try
                {
                    lastRenewTime = RenewSecret(lastRenewTime);

                    m_thread.Sleep(TimeSpan.FromSeconds(1));
                }
                catch (ThreadAbortException exc)
                {
                    // ResetAbort stops the abort from being rethrown at the end of this block, and
                    // break lets the thread end normally.
                    m_thread.ResetAbort();
                    s_logger.LogError(exc, "This exceptionis is expected and should be discarded.", m_thread1.Name);

                    break;
                }
                catch (Exception exc)
                {
                    // Other errors are logged, and the loop retries after a one-second pause
                    // instead of ending.
                    s_logger.LogError(exc, "异常！");

                    m_thread.Sleep(TimeSpan.FromSeconds(1));
                }
            }
        }

        internal DateTime RenewSecret(DateTime lastTimestamp)
        {
            DateTime now = m_dateTime.UtcNow;
            // Example: with the last renewal at 12:00:00, a call at 12:09:59 returns the old time,
            // and a call at 12:10:00 equals the interval and renews.
            if (now - lastTimestamp < m_renewInterval)
            {
                return lastTimestamp;
            }

            using (TimedLock.Lock(m_lockObject))
            {
                m_authenticationSecretPrev = m_authenticationSecret;
                // After a first renewal both fields hold one HMAC object, and disposing it here
                // would dispose the object about to become the previous one, so the old object is
                // disposed only when distinct.
                if (!ReferenceEquals(m_hmac256Prev, m_hmac256))
                {
                    m_hmac256Prev?.Dispose();
                }
                m_hmac256Prev = m_hmac256;
                // A fresh 40-byte key, while the old current key becomes the previous one.
                m_authenticationSecret = m_random.GetRandomBytes(40);
                m_hmac256 = new HMACSHA256(m_authenticationSecret);
                // On the very first renewal there is no previous key, so both fields share the new
                // key and its HMAC.
                if (m_authenticationSecretPrev == null)
                {
                    m_authenticationSecretPrev = m_authenticationSecret;
                    m_hmac256Prev = m_hmac256;
                }
            }

            // This later reading is saved and returned, and becomes the baseline for the next
            // interval check.
            now = m_dateTime.UtcNow;
            SecretData secretData = new SecretData
            {
                AuthenticationSecret = m_authenticationSecret,
                AuthenticationSecretPrev = m_authenticationSecretPrev,
                LastRenewTime = now
            };
            m_secretDataDao.Update(secretData);

            return now;
        }
    }
}
