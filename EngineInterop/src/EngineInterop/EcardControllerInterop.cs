/*
 * Caches the document reached through a native command controller at construction and tracks a
 * movie-state flag for e-card data. Reset destroys any held eml_EcardData through
 * Module1.DestroyEcardData, nulls the pointer and marks the state Obsolete, which IsMediaObsolete
 * then reports as true.
 */
using System;

namespace EngineInterop
{
    public class EcardControllerInterop
    {
        unsafe public EcardControllerInterop(doc_CommandController* lpCommandController) 
        {
            m_pDocCommandController = lpCommandController;
            m_pDoc = doc_CommandController.GetDocument(m_pDocCommandController);
        }
        unsafe private EcardControllerInterop()
        {
        }
       
        unsafe private  doc_CommandController* m_pDocCommandController;
        unsafe private doc_DocDocument* m_pDoc;
        enum MovieState {Current = 1, Obsolete=2, Updating=3};
        /// <summary>
        /// Starts at 0, which matches no MovieState member, so IsMediaObsolete is false until Reset
        /// runs.
        /// </summary>
        MovieState m_eMovieState;
        public bool IsMediaObsolete
        {
            get
            {
                return (MovieState.Obsolete == m_eMovieState);
            }
        }
        unsafe private eml_EcardData* m_pData;
        unsafe private void Reset()
        {
            if (null != m_pData)
            {
                eml_EcardData* pMovieData = m_pData;
                if (pMovieData != null)
                {
                    Module1.DestroyEcardData(pMovieData, 1);
                }
                m_pData = null;
            }
            m_eMovieState = MovieState.Obsolete;
        }
    }
}
