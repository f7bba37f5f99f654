using System;
using System.Collections.Generic;
using System.IO;
using AlreVio;
using ContentManagement.DataModel;
using ContentManagement.Interface;

namespace PrintArtistNetShell
{
    /// <summary>
    /// Finds the envelope template made to go with a card template. The envelope is kept in the
    /// layout catalogue beside its card, under the card's path with "_env" before the extension
    /// (Birthday\Card01.lax goes with Birthday\Card01_env.lax).
    /// </summary>
    public static class MatchingTemplateHelper
    {
        /// <summary>
        /// Returns the catalogue item of the matching envelope, or null when the card has none.
        /// </summary>
        public static IContent GetMatchingEnvelopeContent(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
            {
                return null;
            }
            StorageCategory layoutRoot = ContentRoot.LayoutRoot as StorageCategory;
            if (layoutRoot == null)
            {
                return null;
            }

            string envelopePath = GetMatchingEnvelopePath(relativePath);
            List<IContent> found = layoutRoot.GetContentList(c => (c is ILaxAexContent)
                && string.Equals(((ILaxAexContent)c).RelativePath, envelopePath, StringComparison.OrdinalIgnoreCase));
            return (found.Count > 0) ? found[0] : null;
        }

        /// <summary>
        /// The relative path the card's matching envelope has in the catalogue.
        /// </summary>
        public static string GetMatchingEnvelopePath(string relativePath)
        {
            return Path.ChangeExtension(relativePath, null) + "_env" + Path.GetExtension(relativePath);
        }
    }
}
