/*============================================================================
**
** ResMgr.cs
**
===========================================================*/
namespace Agilent.TMFrameworkInternal.DataVisualization
{
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Globalization;

/*
 * Class:  ResMgr
 *
 *
 * Purpose: This class gets a specified object or string
 *               from the enclosing module's resource manager class.
 *
 */

/// <summary>
/// ResMgr - This class gets a specified object or string from
/// the enclosing module's resource manager class.
/// </summary>

    internal sealed class ResMgr 
    {
        // This class only groups static methods and properties,
        // so the constructor is private to prevent instantiation.
        private ResMgr() {}

        /// <summary>
        ///  Property: ResourceManager (Read-only)
        ///  
        ///  Purpose:  This property retrieves a reference to the 
        ///                 resource manager from the enclosing module.
        /// 
        ///  Output parameters:  <br>
        ///      Property value is a reference to the resource manager
        ///      for the enclosing module.
        ///  
        /// </summary>
        
        internal static ResourceManager ResourceManager
        {
            get 
            {
                // The manager is created on first access and the same instance is returned after
                // that.
                return GetResourceManager();
            }
        }

        private static ResourceManager GetResourceManager() 
        {
            if (s_rm == null) 
            {
                // The return value is ignored; InitResourceManager sets s_rm itself.
                InitResourceManager();
            }

            return s_rm;
        }


        private static ResourceManager InitResourceManager() 
        {
            // Double-checked locking: this test skips the lock once the manager exists, and the
            // test inside the lock keeps two threads from both creating it.
            if (s_rm == null) 
            {
                Type resourceType = typeof(ResMgr);
                // The lock is on the Type object, which any code can also lock on.
                lock(resourceType) 
                {
                    if (s_rm == null) 
                    {
                        // This expects a resource named Res in this namespace, embedded in the
                        // assembly that holds this class.
                        String resourceName = resourceType.Namespace + ".Res";
                        s_rm = new ResourceManager(resourceName, resourceType.Module.Assembly);
                    }
                }
            }

            return s_rm;
        }

/*
 *  Method:  GetStr (class method)
 *
 *  Class:  ResMgr
 *
 *  Purpose:  This queries the resource manager
 *                 for the object mapped to the given resource key and
 *                 returns the resource object as a string.
 *                 
 *                 
 *
 */

/// <summary>
/// GetString - This queries the resource manager for the string mapped
/// to the given resource name.
/// </summary>
///
/// <returns> The specified string if successful, else null.</returns>
///
/// <seealso cref="ResourceManager"/>
/// <param name="name"> Specifies the resource name (key).
///        This is an identifier in the resource file. </param>

        internal static String GetString(String name) 
        {
            // Each accessor repeats the lazy check, so they can be called in any order.
            if (s_rm == null) 
            {
                InitResourceManager();
            }

            // ResourceManager returns null for a missing key and throws if the Res resource itself
            // cannot be found.
            return s_rm.GetString(name);
        }


 /// <summary>
/// GetString - This queries the resource manager for the string mapped
/// to the given specified resource name and
/// culture. 
/// </summary>
/// <returns> The specified string if successful, else null.</returns>
/// <seealso cref="ResourceManager"/>
/// <param name="name"> Specifies the resource name (key).
///        This is an identifier in the resource file. </param>
/// <param name="culture"> Specifies the CultureInfo object that
///        represents a specific collation in a specific culture.
///        If null, the GetString method is the same as GetString(name). </param>

        internal static String GetString(String name, CultureInfo culture) 
        {
            if (s_rm == null) 
            {
                InitResourceManager();
            }

            // A null culture makes the lookup use the current UI culture.
            return s_rm.GetString(name, culture);
        }


 /// <summary>
/// GetObject - This queries the resource manager for the specified object
/// mapped to the given resource name.
/// </summary>
/// <returns> The specified object if successful, else null.</returns>
/// <seealso cref="ResourceManager"/>
/// <param name="name"> Specifies the resource name (key), which is
///        an identifier in the key file. </param>
        internal static Object GetObject(String name) 
        {
            if (s_rm == null) 
            {
                InitResourceManager();
            }
 
            return s_rm.GetObject(name);
        }

/// <summary>
/// GetObject - This queries the resource manager for the specified object
/// mapped to the given resource name.
/// </summary>
/// <returns>The specified object if successful, else null.</returns>
/// <seealso cref="ResourceManager"/>
/// <param name="name"> Specifies the resource name (key). This is the
///        identifier in the key file. </param>
/// <param name="culture"> Specifies the CultureInfo that represents
///        a specific collation, in a specific culture.  If null, then the
///        GetObject method is the same as GetObject(name). </param>
        internal static Object GetObject(String name, CultureInfo culture) 
        {
            if (s_rm == null) 
            {
                InitResourceManager();
            }

            return s_rm.GetObject(name, culture);
        }
       
        /// <summary>
        /// It stays null until the first lookup, and InitResourceManager is the only place that
        /// assigns it.
        /// </summary>
        private static ResourceManager s_rm = null;
    }
 }
