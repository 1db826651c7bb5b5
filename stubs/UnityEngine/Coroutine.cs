// Stand-in for the Unity engine's Coroutine: a routine stepped by the engine at each yield.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal bool done;
        internal int steps;
        internal bool waitFixed;
        internal Coroutine waitFor;
        internal int resumeFrame;
        internal double resumeAt;
        private readonly IEnumerator routine;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>Runs the routine to its next yield and records what it waits for.</summary>
        internal void Step()
        {
            steps++;
            bool more = false;
            if (owner && owner.gameObject.activeInHierarchy)
            {
                try
                {
                    more = routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            if (!more)
            {
                done = true;
                Engine.coroutines.Remove(this);
                Engine.coroutines.Where(c => c.waitFor == this).ToList().ForEach(c => c.Step());
                return;
            }
            object current = routine.Current;
            waitFixed = current is WaitForFixedUpdate;
            waitFor = current is Coroutine c && !c.done ? c : null;
            resumeFrame = Engine.frame + 1;
            resumeAt = current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
            if (current is Coroutine finished && finished.done)
            {
                Step();
            }
        }
    }
}
