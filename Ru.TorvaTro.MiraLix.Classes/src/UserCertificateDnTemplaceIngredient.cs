/*
 * Describes one DN template ingredient as a component plus a sort position, and stores ingredients
 * in a typed non-generic collection on CollectionBase. Its typed members pass calls to
 * CollectionBase's inner List. A hiding GetEnumerator gives typed iteration, and two lookups
 * return the first ingredient that matches by component Id or by name.
 */
using System;
using System.Collections;


namespace Ru.TorvaTro.MiraLix.Classes
{
	public class UserCertificateDnTemplaceIngredient
    {
        public UserCertificateDnComponent DnComponent { get; set; }
        public Int32 SortOrderIndex { get; set; }
	}

    /// <summary>
    /// Use of the class raises a compiler warning only, because the second argument is false.
    /// </summary>
    [Serializable]
	[Obsolete("Используйте generic", false)]
	public class UserCertificateDnTemplaceIngredientCollection : CollectionBase
	{
		public UserCertificateDnTemplaceIngredientCollection()
		{
		}
		
		public UserCertificateDnTemplaceIngredientCollection(UserCertificateDnTemplaceIngredientCollection value)
		{
			// Copies items through AddRange, so a null source throws ArgumentNullException.
			AddRange(value);
		}
		
		public UserCertificateDnTemplaceIngredientCollection(UserCertificateDnTemplaceIngredient[] value)
		{
			AddRange(value);
		}
		
		public UserCertificateDnTemplaceIngredient this[int index]
		{
			get { return ((UserCertificateDnTemplaceIngredient) List[index]); }
			// Writing through List lets CollectionBase run its set hooks; an index below zero or
			// at or past Count throws ArgumentOutOfRangeException.
			set { List[index] = value; }
		}


		public int Add(UserCertificateDnTemplaceIngredient value)
		{
			return List.Add(value);
		}

		public void AddRange(UserCertificateDnTemplaceIngredient[] value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

		    // Items are added one at a time, so if an Add throws partway, the items before it stay
		    // in the collection.
		    for (int i = 0; i < value.Length; i++)
		    {
		        Add(value[i]);
		    }
		}

		public void AddRange(UserCertificateDnTemplaceIngredientCollection value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

		    for (int i = 0; i < value.Count; i++)
		    {
		        Add(value[i]);
		    }
		}

		public bool Contains(UserCertificateDnTemplaceIngredient value)
		{
			// Without an Equals override on the ingredient class, this is a reference comparison.
			foreach (UserCertificateDnTemplaceIngredient element in List)
				if (element.Equals(value))
				{
					return true;
				}

			return false;
		}

		public void CopyTo(UserCertificateDnTemplaceIngredient[] array, int index)
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(UserCertificateDnTemplaceIngredient value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, UserCertificateDnTemplaceIngredient value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// The typed enumerator lets foreach give UserCertificateDnTemplaceIngredient values
		/// directly.
		/// </summary>
		public new UserCertificateDnTemplaceIngredientEnumerator GetEnumerator()
		{
			return new UserCertificateDnTemplaceIngredientEnumerator(this);
		}

		public void Remove(UserCertificateDnTemplaceIngredient value)
		{
			List.Remove(value);
		}

		public class UserCertificateDnTemplaceIngredientEnumerator : IEnumerator
		{
			private IEnumerator baseEnumerator;
			private IEnumerable temp;
			
			public UserCertificateDnTemplaceIngredientEnumerator(UserCertificateDnTemplaceIngredientCollection mappings)
			{
				// Casting to IEnumerable calls CollectionBase's enumerator instead of the hiding
				// GetEnumerator, which would otherwise call this constructor again and again.
				this.temp = ((IEnumerable) (mappings));
				this.baseEnumerator = temp.GetEnumerator();
			}
			
			public UserCertificateDnTemplaceIngredient Current
			{
				get { return ((UserCertificateDnTemplaceIngredient) (baseEnumerator.Current)); }
			}
			
			object IEnumerator.Current
			{
				get { return baseEnumerator.Current; }
			}
			
			public bool MoveNext()
			{
				return baseEnumerator.MoveNext();
			}
			
			bool IEnumerator.MoveNext()
			{
				return baseEnumerator.MoveNext();
			}
			
			public void Reset()
			{
				baseEnumerator.Reset();
			}
			
			void IEnumerator.Reset()
			{
				baseEnumerator.Reset();
			}
		}


		/// <summary>
		/// The sum does not depend on order: hashes 2 and 7 give 9 however the items are arranged,
		/// and overflow wraps around.
		/// </summary>
		public override int GetHashCode()
		{			
			var result = 0;
			
			foreach (var mapping in this)
			{
				result += mapping.GetHashCode();
			}
			
			return result;
		}

        public UserCertificateDnTemplaceIngredient GetUserCertificateDnTemplaceIngredientById(int componentId)
        {
            foreach (UserCertificateDnTemplaceIngredient element in List)
            {
                // Each element must have a non-null DnComponent; the first Id match is returned,
                // or null if none.
                if (element.DnComponent.Id == componentId)
                    return element;
            }
            return null;
        }

        public UserCertificateDnTemplaceIngredient GetUserCertificateDnTemplaceIngredientByName(string name)
        {
            foreach (UserCertificateDnTemplaceIngredient element in List)
            {
                // Case-insensitive and culture-sensitive comparison; the first match is returned,
                // and an empty collection or no match gives null.
                if (String.Compare(element.DnComponent.Name, name, true) == 0)
                    return element;
            }
            return null;
        }
	}
}
