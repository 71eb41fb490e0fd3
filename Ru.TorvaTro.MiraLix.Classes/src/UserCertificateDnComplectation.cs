/*
 * Pairs a DN template ingredient with a string value, and keeps such pairs either in a generic
 * List, searched through an extension method, or in a typed non-generic collection built on
 * CollectionBase. Every search goes through Ingredient.DnComponent, so each stored item needs a
 * non-null Ingredient and DnComponent, or the lookup throws. The collection has its own typed
 * enumerator, which its hash code and any foreach over it use.
 */
using System;
using System.Collections;


namespace Ru.TorvaTro.MiraLix.Classes
{
	public class UserCertificateDnComplectation
	{
	    public UserCertificateDnTemplaceIngredient Ingredient { get; set; }
        public string Value { get; set; }
	}

    public static class UserCertificateDnComplectationExtension
    {
        public static UserCertificateDnComplectation GetUserCertificateDnComplectationByIngredientName(this System.Collections.Generic.List<UserCertificateDnComplectation> list, string name)
        {
            // List.Find returns the first element whose component name matches, ignoring case
            // under ordinal rules, or null when none matches; an empty list yields null.
            return list.Find(x => string.Equals(x.Ingredient.DnComponent.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Passing false as the second argument makes use of the class a compiler warning, not an
    /// error, so existing callers still build.
    /// </summary>
    [Serializable]
	[Obsolete("Используйте generic", false)]
	public class UserCertificateDnComplectationCollection : CollectionBase
	{
		public UserCertificateDnComplectationCollection()
		{
		}
		
		/// <summary>
		/// Entries are copied one by one through AddRange, so a null argument throws
		/// ArgumentNullException.
		/// </summary>
		public UserCertificateDnComplectationCollection(UserCertificateDnComplectationCollection value)
		{
			AddRange(value);
		}
		
		public UserCertificateDnComplectationCollection(UserCertificateDnComplectation[] value)
		{
			AddRange(value);
		}
		
		public UserCertificateDnComplectation this[int index]
		{
			get { return ((UserCertificateDnComplectation) List[index]); }
			set { List[index] = value; }
		}

		public int Add(UserCertificateDnComplectation value)
		{
			return List.Add(value);
		}

		public void AddRange(UserCertificateDnComplectation[] value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

		    for (int i = 0; i < value.Length; i++)
		    {
		        Add(value[i]);
		    }
		}

		public void AddRange(UserCertificateDnComplectationCollection value)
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

		public bool Contains(UserCertificateDnComplectation value)
		{
			// The shown element class does not override Equals, so this matches by reference: a
			// separate instance with the same values is not found.
			foreach (UserCertificateDnComplectation element in List)
				if (element.Equals(value))
				{
					return true;
				}

			return false;
		}

		public void CopyTo(UserCertificateDnComplectation[] array, int index)
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(UserCertificateDnComplectation value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, UserCertificateDnComplectation value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Hides CollectionBase.GetEnumerator with a typed version, so foreach over the collection
		/// yields elements without casts.
		/// </summary>
		public new UserCertificateDnComplectationEnumerator GetEnumerator()
		{
			return new UserCertificateDnComplectationEnumerator(this);
		}

		public void Remove(UserCertificateDnComplectation value)
		{
			List.Remove(value);
		}

		public class UserCertificateDnComplectationEnumerator : IEnumerator
		{
			private IEnumerator baseEnumerator;
			private IEnumerable temp;
			
			public UserCertificateDnComplectationEnumerator(UserCertificateDnComplectationCollection mappings)
			{
				// The cast to IEnumerable reaches the enumerator that CollectionBase implements;
				// calling GetEnumerator on the collection directly would hit the hiding method
				// above and recurse without end.
				this.temp = ((IEnumerable) (mappings));
				this.baseEnumerator = temp.GetEnumerator();
			}
			
			public UserCertificateDnComplectation Current
			{
				get { return ((UserCertificateDnComplectation) (baseEnumerator.Current)); }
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
		/// Adding the element hashes makes the result ignore order: hashes 3 and 5 give 8 either
		/// way. The sum wraps on overflow in the default unchecked context.
		/// </summary>
		public override int GetHashCode()
		{			
			int result = 0;
			
			foreach (var mapping in this)
			{
				result += mapping.GetHashCode();
			}
			
			return result;
		}

        public UserCertificateDnComplectation GetUserCertificateDnComplectationByIngredientName(string name)
        {
            foreach (UserCertificateDnComplectation element in List)
            {
                // String.Compare with ignoreCase true uses culture-sensitive rules, unlike the
                // ordinal match in the List extension; the first match wins, and no match returns
                // null.
                if (String.Compare(element.Ingredient.DnComponent.Name, name, true) == 0)                 
                    return element;
            }
            return null;
        }

        public UserCertificateDnComplectation GetUserCertificateDnComplectationByIngredientId(int dnComponentId)
        {
            foreach (UserCertificateDnComplectation element in List)
            {
                // Returns the first element whose component Id equals the argument, or null.
                if (element.Ingredient.DnComponent.Id == dnComponentId) 
                    return element;
            }
            return null;
        }
    }
}
