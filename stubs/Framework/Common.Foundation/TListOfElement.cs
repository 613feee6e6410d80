// Stand-in for the program's framework (Quest.Tuning.Common.Foundation): a set of elements with the set
// operations its callers use.
using System.Collections.Generic;
using System.Linq;

namespace Quest.Tuning.Common.Foundation
{
    public class TListOfElement<T>
    {
        private readonly List<T> FList;

        public TListOfElement()
        {
            FList = new List<T>();
        }

        public TListOfElement(T[] aElement)
        {
            FList = new List<T>(aElement);
        }

        public List<T> ListOfElement
        {
            get { return FList; }
        }

        /// <summary>True when any element of aList is in this list.</summary>
        public bool IsExistAny(TListOfElement<T> aList)
        {
            return aList.FList.Any(FList.Contains);
        }

        /// <summary>Adds the elements of aList that are not here yet and returns this list.</summary>
        public TListOfElement<T> Add(TListOfElement<T> aList)
        {
            foreach (T lElement in aList.FList)
                if (!FList.Contains(lElement))
                    FList.Add(lElement);
            return this;
        }

        /// <summary>Removes one occurrence of each element of aList.</summary>
        public void Remove(TListOfElement<T> aList)
        {
            foreach (T lElement in aList.FList)
                FList.Remove(lElement);
        }

        /// <summary>Removes every occurrence of each element of aList.</summary>
        public void RemoveAll(TListOfElement<T> aList)
        {
            FList.RemoveAll(aList.FList.Contains);
        }
    }
}
