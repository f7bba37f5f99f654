/*
 * Forwards layer commands from managed callers to LayerUICommand, always passing the
 * command-controller pointer captured at construction. Each method returns the native result
 * unchanged as a one-byte boolean. The visible, printable and locked toggles pass the position as
 * an int, while the other position-taking calls narrow it to Int16.
 */
using System;
using System.Runtime.InteropServices;

namespace EngineInterop
{
    public class LayerControllerInterop
    {
        unsafe public LayerControllerInterop(doc_CommandController* lpCommandController) 
        {
            m_pDocCommandController = lpCommandController;
        }
        unsafe private  doc_CommandController* m_pDocCommandController;

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DoToggleLayerVisible(int iLayerPos)
    	{
            return LayerUICommand.DoToggleLayerVisible(m_pDocCommandController, iLayerPos);
    	}
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DoToggleLayerPrintable(int iLayerPos)
    	{
            return LayerUICommand.DoToggleLayerPrintable(m_pDocCommandController, iLayerPos);
    	}
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DoToggleLayerLocked(int iLayerPos)
    	{
            return LayerUICommand.DoToggleLayerLocked(m_pDocCommandController, iLayerPos);
    	}
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DoChangeToLayer(int iLayerPos)
    	{
            // The cast keeps the low 16 bits in an unchecked context, so 40000 arrives as -25536.
            return LayerUICommand.DoChangeToLayer(m_pDocCommandController, (Int16)iLayerPos);
    	}
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DoToggleEditAllLayers()
    	{
            return LayerUICommand.DoToggleEditAllLayers(m_pDocCommandController);
    	}
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DoRemoveLayer(int iLayerPos)
    	{
            return LayerUICommand.DoRemoveLayer(m_pDocCommandController,(Int16)iLayerPos);
    	}
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DoMoveForwardOneLayer(int iLayerPos)
    	{
            // The target is iLayerPos + 1 computed as int, then narrowed; 2 moves to 3, and 32767
            // yields -32768.
            return LayerUICommand.DoMoveLayerPos(m_pDocCommandController,(Int16)iLayerPos,(Int16)(iLayerPos+1));
    	}
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool DoMoveBackwardOneLayer(int iLayerPos)
    	{
            // The target is one below the source, so position 0 passes -1 and LayerUICommand
            // decides the outcome.
            return LayerUICommand.DoMoveLayerPos(m_pDocCommandController, (Int16)iLayerPos, (Int16)(iLayerPos - 1));
        }
    }
}
