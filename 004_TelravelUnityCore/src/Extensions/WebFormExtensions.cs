using UnityEngine;

namespace Telravel.Unity.Core.Extensions
{
    /// <summary>
    /// Provides extended functionality towards the <see cref="WWWForm"/> class.
    /// </summary>
    public static class WebFormExtensions
    {
        #region Public Methods

        /// <summary>
        /// Tries to retrieve the Content-Type of the given Form.
        /// </summary>
        /// <param name="webForm">The form to retrieve the value from.</param>
        /// <returns>The content type of the form, or null if unavaible.</returns>
        public static string GetContentType(this WWWForm webForm)
        {
            if (webForm == null || webForm.headers == null)
            {
                return null;
            }

            // Checking the key first avoids the exception the dictionary indexer throws for a
            // missing header.
            if (!webForm.headers.ContainsKey("Content-Type"))
            {
                return null;
            }

            // Header values are read as strings, so a stored value of another type comes back as
            // null rather than throwing.
            return webForm.headers["Content-Type"] as string;
        }

        #endregion
    }
}
