using log4net;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Common.Util;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LORVIRA.Wiser.Logic.Providers
{
    /// <summary>
    /// Resolves an element category to its provider and keeps one provider instance per class name
    /// for reuse.
    /// </summary>
    public class ProviderFactory
    {
        private const string PROVIDER_CREATE_ERR = "Error creating an element provider for element category ID = ";
        private const string DEFAULT_NAMESPACE = "LORVIRA.Wiser.Logic.Providers.";

        private readonly char[] FULL_CLASS_NAME_DELIMS = { '.' };
        private static readonly ILog LOG = LogManager.GetLogger(typeof(ProviderFactory));

        /**
        * Singleton implementation
        */
        private static ProviderFactory sInstance = null;
        public static ProviderFactory Instance
        {
            get
            {
                // The check and assignment are not locked, so two threads arriving at once could
                // each build an instance.
                if (sInstance == null)
                {
                    sInstance = new ProviderFactory();
                }
                return sInstance;
            }
        }

        /// <summary>
        /// Keyed by the unqualified or qualified name as stored, not by the resolved type name.
        /// </summary>
        private Dictionary<string, ElementProvider> providerCache;
        // parameterless private constructor for singleton
        private ProviderFactory() 
        {
            providerCache = new Dictionary<string, ElementProvider>();
        }

        /**
         * Given an element category, return an instance of its ElementProvider object
         * @param elCat ElementCategory
         * @return an instance of its ElementProvider object
         */
        public ElementProvider GetElementProvider(ElementCategory elCat)
        {
            ElementProvider e = null;
            try
            {
                // see if the provider is already cached
                if (providerCache.ContainsKey(elCat.ProviderClassName))
                {
                    e = providerCache[elCat.ProviderClassName];
                }
                else
                {
                    String className;
                    // Any dot marks a fully qualified name; a bare name is placed in the default
                    // providers namespace, e.g. "WmdProvider" becomes
                    // "LORVIRA.Wiser.Logic.Providers.WmdProvider".
                    if (elCat.ProviderClassName.Split(FULL_CLASS_NAME_DELIMS).Length > 1)
                    {
                        // 3rd party plug-in provider name assumed to be already qualified
                        className = elCat.ProviderClassName;
                    }
                    else
                    {
                        className = DEFAULT_NAMESPACE + elCat.ProviderClassName;
                    }
                    // If the type exists but is not an ElementProvider, the cast yields null, and
                    // that null is cached so later calls also get null.
                    e = Activator.CreateInstance(Type.GetType(className,
                        /*throwOnError*/ true, /*ignoreCase*/ false)) as ElementProvider;
                    providerCache.Add(elCat.ProviderClassName, e);
                }
            }
            catch (DataAccessException ex)
            {
                // Failures are logged and swallowed, and null is returned; nothing is cached on
                // failure, so the next call retries.
                LOG.Error(PROVIDER_CREATE_ERR + elCat.ElementCategoryID, ex);
            }
            catch (MethodAccessException ex)
            {
                LOG.Error(PROVIDER_CREATE_ERR + elCat.ElementCategoryID, ex);
            }
            catch (TargetInvocationException ex)
            {
                LOG.Error(PROVIDER_CREATE_ERR + elCat.ElementCategoryID, ex);
            }
            catch (TypeLoadException ex)
            {
                LOG.Error(PROVIDER_CREATE_ERR + elCat.ElementCategoryID, ex);
            }
            // Locale is reset on every call, including cached instances, so each caller gets the
            // current preferred locale.
            if (e != null)
            {
                e.Locale = UFLocale.preferred;
            }
            return e;
        }

        /**
         * Given an element category ID, return an instance of its ElementProvider object
         * @param elCatId element category ID
         * @return an instance of its ElementProvider object
         */
        public ElementProvider GetElementProvider(int elCatId)
        {
            // No null check: an unknown ID passes null on, which fails when the name is read.
            ElementCategory elCat = ElementCategoryDAO.FindById(elCatId);
            return GetElementProvider(elCat);
        }

        /// <summary>
        /// Given a menuSelection, return an instance of its ElementProvider object
        /// </summary>
        /// <param name="menuSelection">menuSelection</param>
        /// <returns>an instance of its ElementProvider object</returns>
        public ElementProvider GetElementProvider(DataMenuItem menuSelection)
        {
            return GetElementProvider(menuSelection.ElementCategoryID);
        }
    }

}
