using System;
using System.Collections.Generic;

// The frame loop that the Unity engine runs (the one member here that is not Unity's): the host
// calls Step once a frame, Quit at the end, and Clear for an empty world.
namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static int frameCount;
        private static HashSet<Tuple<SphereCollider, SphereCollider>> touching = new HashSet<Tuple<SphereCollider, SphereCollider>>();

        /// <summary>
        /// One frame: Start for new behaviours, Update, coroutines, triggers, LateUpdate. Behaviours
        /// added during the frame begin the next one.
        /// </summary>
        public static void Step(float dt)
        {
            frameCount++;
            Time.deltaTime = dt;
            Time.time += dt;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.IsLive && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            SendToLive(behaviours, "Update");
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.StepCoroutines();
            }
            Triggers();
            SendToLive(behaviours, "LateUpdate");
        }

        public static void Quit()
        {
            SendToLive(Behaviours(), "OnApplicationQuit");
        }

        /// <summary>
        /// Destroys every object and resets Time and the plug-ins' pools (tweens live on an object).
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
            objects.Clear();
            components.Clear();
            touching.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            PathologicalGames.PoolManager.Pools.Clear();
        }

        internal static List<SphereCollider> LiveColliders()
        {
            List<SphereCollider> colliders = new List<SphereCollider>();
            foreach (Component component in components)
            {
                SphereCollider collider = component as SphereCollider;
                if (collider != null && collider.gameObject.activeInHierarchy)
                {
                    colliders.Add(collider);
                }
            }
            return colliders;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (Component component in components)
            {
                if (component is MonoBehaviour)
                {
                    behaviours.Add((MonoBehaviour)component);
                }
            }
            return behaviours;
        }

        private static void SendToLive(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.IsLive && behaviour.started)
                {
                    behaviour.Send(message);
                }
            }
        }

        private static void Triggers()
        {
            List<SphereCollider> colliders = LiveColliders();
            HashSet<Tuple<SphereCollider, SphereCollider>> now = new HashSet<Tuple<SphereCollider, SphereCollider>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    SphereCollider a = colliders[i];
                    SphereCollider b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) <= a.WorldRadius + b.WorldRadius)
                    {
                        Tuple<SphereCollider, SphereCollider> pair = Tuple.Create(a, b);
                        now.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            SendTrigger(pair, "OnTriggerEnter");
                        }
                    }
                }
            }
            foreach (Tuple<SphereCollider, SphereCollider> pair in touching)
            {
                if (!now.Contains(pair))
                {
                    SendTrigger(pair, "OnTriggerExit");
                }
            }
            touching = now;
        }

        /// <summary>
        /// Sends the message to each active object of the pair, naming the other's collider.
        /// </summary>
        private static void SendTrigger(Tuple<SphereCollider, SphereCollider> pair, string message)
        {
            SendTo(pair.Item1.gameObject, message, pair.Item2);
            SendTo(pair.Item2.gameObject, message, pair.Item1);
        }

        private static void SendTo(GameObject gameObject, string message, Collider other)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in gameObject.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.IsLive)
                {
                    behaviour.Send(message, other);
                }
            }
        }
    }
}
