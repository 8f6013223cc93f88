/*
 * Builds a data-operation object over a cache container. Only the Application container type is
 * handled, and any other type yields null.
 */
using System.Web;

namespace MinoLix.DataCache
{  
	public class PersonalDataCacheFactory{
		
				#region 构造函数

	  public PersonalDataCacheFactory()
		{
		}
		 #endregion

        public PersonalDataOperApplication Create(object obj, DataCacheContainerType type)
        {
            switch (type)
            {
                case DataCacheContainerType.Application:
                    // The obj argument must be an HttpApplicationState. Any other object type
                    // makes this cast throw InvalidCastException.
                    return new PersonalDataOperApplication((HttpApplicationState)obj);
                default:
                    return null;
            }
        }
    }
}
