/*
 * Three EventArgs subclasses carry event payloads for a generic node tree: a bare data value, a
 * node, or a node together with an insert operation. Each stores its constructor arguments in
 * get-only properties, so a handler cannot reassign them after the event is raised.
 */
using System;

namespace NorvoFen.ExtendedControls.Core.General
{
    public class NodeTreeDataEventArgs<T> : EventArgs
    {
        //
        // --- Data ---
        //
        public T Data { get; }
        
        // 
        // --- Constructor ---
        //
        public NodeTreeDataEventArgs(T data)
        {
            Data = data;
        }
        
    }

    public class NodeTreeNodeEventArgs<T> : EventArgs
    {
        //
        // --- Data ---
        //
        public INode<T> Node { get; }
        
        // 
        // --- Constructor ---
        //
        public NodeTreeNodeEventArgs(INode<T> node)
        {
            Node = node;
        }
    }

    public class NodeTreeInsertEventArgs<T> : EventArgs
    {
        //
        // --- Data ---
        //
        public NodeTreeInsertOperation Operation { get; }
        public INode<T> Node { get; }
        
        // 
        // --- Constructor ---
        //
        public NodeTreeInsertEventArgs(NodeTreeInsertOperation operation, INode<T> node)
        {
            Operation = operation;
            // The node is stored as given, since no null check is made here.
            Node = node;
        }
    }
}
