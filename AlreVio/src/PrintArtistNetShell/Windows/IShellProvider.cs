/*
 * Declares shell callbacks: one takes a content item and returns a bool; the other receives an
 * envelope content and the content for its back.
 */
using System.Windows;

using AlreVio.NavigationPages;

using ContentManagement.Interface;

namespace PrintArtistNetShell.Windows
{
    public delegate bool HandleFavoriateCallback(IContent content);

    public delegate void HandlePreviewMatchingEnvelopeCallback(IContent contentEnvelope, IContent contentBackFromEnvelope);

}
