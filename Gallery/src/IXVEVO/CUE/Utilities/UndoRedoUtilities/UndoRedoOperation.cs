using System;
using System.Collections;

namespace IXVEVO.CUE.Utilities.UndoRedoUtilities
{
	/// <summary>
	/// Summary description for Operation.
	/// </summary>
	public abstract class Operation : IDisposable
	{
		/// <summary>
		/// When a description is empty or null, UpdateUndoRedoUI falls back to the default
		/// tooltips.
		/// </summary>
		private string _UndoDescription = string.Empty;
		private string _RedoDescription = string.Empty;
		private IUndoRedoTarget _Target = null;

		/// <summary>
		/// With this constructor Target stays null until it is set. The manager's undo and redo
		/// handlers call Target directly, so it must be assigned before either runs.
		/// </summary>
		protected Operation()
		{
			
		}

		protected Operation(IUndoRedoTarget target)
		{
			_Target = target;
		}

		/// <summary>
		/// Gets/sets the string which will be displayed in the List tooltip for
		/// this Undo operation.
		/// </summary>
		public string UndoDescription
		{
			get {return _UndoDescription;}
			set {_UndoDescription = value;}
		}

		/// <summary>
		/// Gets/sets the string which will be displayed in the list tooltip
		/// for this Redo operation.
		/// </summary>
		public string RedoDescription
		{
			get {return _RedoDescription;}
			set {_RedoDescription = value;}
		}

		public IUndoRedoTarget Target
		{
			get {return _Target;}
			set {_Target = value;}
		}


		#region IDispose things...
		//This section (default dispose impl) is relied on
		//by OperationStack.Clear() and OperationStack.Push()
		private bool disposed = false;

		/// <summary>
		/// The stacks call this whenever they discard an operation: on Clear, on Push over undone
		/// operations, and on DestroyStack.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// NOTE: Leave out the finalizer altogether if this class doesn't 
		// own unmanaged resources itself, but leave the other methods
		// exactly as they are. 
		~Operation() 
		{
			// Finalizer calls Dispose(false)
			Dispose(false);
		}

		// The bulk of the clean-up code is implemented in Dispose(bool)
		protected virtual void Dispose(bool disposing)
		{
			// The flag turns repeated calls into no-ops, which DestroyStack relies on because it
			// disposes operations before Clear disposes them again. Overrides should release
			// resources only when disposing is true; false means the finalizer is running.
			if (!this.disposed)
			{
				if (disposing)
				{
					// Only manual dispose needed. 
					//
					// Nothing needed here. GC will tear stuff down after the
					// destructor done. destructor unimplemented. could be
					// implemented here, but is not for efficiency reasons.
					// See .NET docs for explanation.
				}
				// Otherwise we're in the destructor, so skip this.
			}
			disposed = true;
		}
		#endregion

		/// <summary>
		/// Implements the machinery behind the execution of an operation. This
		/// includes the execution of Redo calls as well as Undo calls.
		/// </summary>
		/// <param name="redo">
		/// true - Implement a Redo operation.
		/// false - Implement an Undo operation.
		/// </param>
		/// <remarks>
		/// The intention of this method is to provide a method of executing an
		/// Undo or Redo operation without notifying the undo/redo target that an
		/// undo/redo has been executed. This is particularly useful in an on-demand
		/// software layer, where the Undo logic might need to recollect, recompute
		/// and restore the data as a result of a user request. Such data could be
		/// the recent results of a spread sheet computation.
		/// </remarks>
		public abstract void Execute(bool redo);
		public abstract void UnExecute();
	}

	/// <summary>
	/// Strongly typed collection for Operations.
	/// </summary>
	public class OperationCollection : CollectionBase
	{
		public OperationCollection()
		{

		}

		public int Add(Operation operation)
		{
			// List.Add runs OnValidate, so null and non-Operation values are rejected with
			// ArgumentException.
			return List.Add(operation);
		}

		public void Remove(Operation operation)
		{
			if (List.Contains(operation))
			{
				List.Remove(operation);
			}
			else
			{
				throw new System.ArgumentException(
					"Target does not occur in the collection", "operation");
			}
		}

		/// <summary>
		/// Removes a range of operations from the collection.
		/// </summary>
		/// <param name="index">
		/// The zero based index of the first operation to be removed from the
		/// set.
		/// </param>
		/// <param name="count">
		/// The number of operations to remove from the index specified.
		/// </param>
		public void RemoveRange(int index, int count)
		{
			// Works on InnerList, so the CollectionBase validation and change hooks are skipped.
			// ArrayList throws if index or count fall outside the list.
			this.InnerList.RemoveRange(index, count);
		}

		/// <summary>
		/// Determines whether or not the collection contains the specified
		/// operation.
		/// </summary>
		/// <param name="operation">
		/// A reference to an operation to find.
		/// </param>
		/// <returns>
		/// Returns true if the operation exists, false otherwise.
		/// </returns>
		public bool Contains(Operation operation)
		{
			return List.Contains(operation);
		}

		/// <summary>
		/// Gets the operation at the specific index.
		/// </summary>
		public Operation this[int index]
		{
			get { return List[index] as Operation; }
			set { List[index] = value;}
		}

		/// <summary>
		/// Gets an array of operations from the underlying list.
		/// <param name="index">
		/// The index to start at.
		/// </param>
		/// <param name="count">
		/// The number of operations to retrieve.
		/// </param>
		/// </summary>
		public Operation[] GetRange(int index, int count)
		{
			// Throws as ArrayList.GetRange does when the range falls outside the list.
			Operation [] array = new Operation[count];
			ArrayList range = InnerList.GetRange(index, count);
			range.CopyTo(array, 0);
			return array;
		}

		/// <summary>
		/// Also rejects null, because null is not an Operation.
		/// </summary>
		protected override void OnValidate(Object value)
		{
			if (value is Operation == false)
			{
				throw new System.ArgumentException(
					"Object is not a Operation");
			}
		}
	}

	/// <summary>
	/// A stack of Operation items.
	/// </summary>
	public class OperationStack
	{
		private OperationCollection _Operations = new OperationCollection();
		/// <summary>
		/// The number of applied operations. Entries below it can be undone; entries at or above it
		/// were undone and can be redone.
		/// </summary>
		private int _UndoIndex = 0;

		public OperationStack()
		{
		}

		/// <summary>
		/// Returnes the number of operations in the stack.
		/// </summary>
		public int Count
		{
			get {return _Operations.Count;}
		}

		/// <summary>
		/// Returns/Sets the index representing the top of the operations stack.
		/// </summary>
		public int Index
		{
			get
			{
				// Returns -1 when nothing is applied.
				return _UndoIndex - 1;
			}
			set
			{
				_UndoIndex = value + 1;
			}
		}

		/// <summary>
		/// Returns true if the _UndoIndex points to the top of the stack.
		/// False otherwize.
		/// </summary>
		public bool TopOfStack
		{
			get
			{
				// Also true for an empty stack, meaning nothing can be redone.
				return (_UndoIndex == _Operations.Count);
			}
		}

		/// <summary>
		/// Retrieves the Operation at the specified index within the stack.
		/// </summary>
		/// <param name="index">
		/// Zero based index to retrieve.
		/// </param>
		/// <returns>
		/// Returns the Operation at the specified index.
		/// </returns>
		public Operation this[int index]
		{
			get { return _Operations[index]; }
			set { _Operations[index] = value; }
		}

		/// <summary>
		/// Removes all operations from the stack.
		/// </summary>
		public void Clear()
		{
			for (int index = 0;
					 index < _Operations.Count;
					 ++index)
			{
				// Every operation is disposed, including undone ones still waiting for a redo.
				_Operations[index].Dispose();
			}
			_Operations.Clear();
			_UndoIndex = 0;
		}

		/// <summary>
		/// Advances the _UndoIndex by one position through the stack.
		/// </summary>
		/// <returns>
		/// Returns the Operation at the current index. Throws if the top of
		/// the stack has been reached.
		/// </returns>
		public Operation Advance()
		{
			Operation operation = null;

			//Make sure the stack is not empty and the index has room to advance
			//to an operation.
			if (_UndoIndex < _Operations.Count)
			{
				//Retrieve the index.
				operation = _Operations[_UndoIndex];

				//Increment the undo index.
				_UndoIndex++;
			}
			else
			{
				throw new System.InvalidOperationException(
						"Cannot Advance past the top of stack");
			}

			return operation;
		}

		/// <summary>
		/// Adds an operation to the top of the stack.
		/// </summary>
		/// <param name="operation">
		/// The operation to push onto the stack.
		/// </param>
		/// <remarks>
		/// If there are operations above the top of the stack they are destroyed
		/// and new operations added.
		/// </remarks>
		public void Push(Operation operation)
		{
			//if we have any operations that have been undone
			//remove them from the stack.
			if (_UndoIndex < _Operations.Count)
			{
				// Example: Count 5 and _UndoIndex 2 give itemsDestroyed 3. Operations 2 to 4 are
				// disposed and removed, the new one lands at 2, and _UndoIndex becomes 3. The redo
				// entries are removed before Add runs, so they are lost even if the new operation
				// is rejected.
				int itemsDestroyed = _Operations.Count - _UndoIndex;
				for (int index = _UndoIndex;
						index < (_UndoIndex + itemsDestroyed);
						++index)
				{
					_Operations[index].Dispose();
				}
				_Operations.RemoveRange(_UndoIndex, itemsDestroyed);
			}
			_Operations.Add(operation);
			++_UndoIndex;
		}

		/// <summary>
		/// Removes an operation from the top of the stack.
		/// </summary>
		/// <returns>
		/// Returns the operation removed. Throws if the stack is empty.
		/// </returns>
		public Operation Pop()
		{
			Operation operation = null;

			// Pop only moves the index; the operation stays in the list for Advance.
			if (_UndoIndex > 0)
			{
				--_UndoIndex;
				operation = _Operations[_UndoIndex];
			}
			else
			{
				throw new System.InvalidOperationException(
						"Cannot Pop an empty stack");
			}

			return operation;
		}

		/// <summary>
		/// Retrieves the operation at the specified index.
		/// </summary>
		/// <param name="index">
		/// Zero based index of the operation to retrieve.
		/// </param>
		/// <returns>
		/// Returns the operation at the specified index.
		/// </returns>
		public Operation Peek(int index)
		{
			Operation operation = null;
			// Any out-of-range index throws InvalidOperationException, not only an empty stack.
			if (index >= 0 && index < _Operations.Count)
			{
				operation = _Operations[index];
			}
			else
			{
				throw new System.InvalidOperationException(
					"Cannot Peek an empty stack");
			}

			return operation;
		}
	}
}
