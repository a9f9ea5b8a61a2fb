using System.Collections.Generic;

namespace GNET.Common
{
    /// <summary>
    /// Tells each added Observer of a change.
    /// </summary>
    public class Observable
    {
        private readonly List<Observer> observers = new List<Observer>();

        public void addObserver(Observer o)
        {
            lock (observers)
            {
                if (!observers.Contains(o))
                    observers.Add(o);
            }
        }

        public void notifyObservers(object arg)
        {
            Observer[] list;
            lock (observers)
                list = observers.ToArray();
            foreach (Observer o in list)
                o.update(this, arg);
        }
    }
}
