using System;
using System.Collections;

namespace IXVEVO.CUE.Utilities.UndoRedoUtilities
{
	/// <summary>
	/// A factory class for creating instances of Manager.
	/// </summary>
	public sealed class ManagerFactory
	{
		/// <summary>
		/// Private so the class is used only through its static CreateInstance methods.
		/// </summary>
		private ManagerFactory()
		{

		}

		/// <summary>
		/// Creates an instance of Manager without UI support.
		/// </summary>
		/// <returns>
		/// Returns an instance of Manager.
		/// </returns>
		public static Manager CreateInstance()
		{
			return new ManagerImplementation();
		}

		/// <summary>
		/// Creates an instance of Manager with UI support.
		/// </summary>
		/// <returns>
		/// Returns an instance of Manager.
		/// </returns>
		public static Manager CreateInstance(IUndoRedoUI targetUI)
		{
			return new ManagerImplementation(targetUI);
		}
	}

	/// <summary>
	/// Provides the main functionality for managing operation stacks.
	/// Manages the operation queues. Creates new operation queues as well as
	/// deleting operations from the queues.
	/// <para>
	/// 	Automatically manages the triggering of Undo/Redo operations,
	/// 	notifying target objects that they are being Undone/Redone. The
	/// 	target objects must implement IUndoRedoTarget.
	/// </para>
	/// </summary>
	public abstract class Manager
	{
		/// <summary>
		/// The base setter only stores the reference. Hooking the UI events is done by
		/// ManagerImplementation.
		/// </summary>
		protected IUndoRedoUI _UndoRedoUI = null;
		
		protected Manager()
		{
			
		}

		protected Manager(IUndoRedoUI targetUI)
		{
			_UndoRedoUI = targetUI;
		}

		/// <summary>
		/// Gets or sets an IUndoRedoUI object that provides the automated
		/// user interface support for Undo/Redo.
		/// </summary>
		/// <remarks>
		/// Setting the property to null will effectively turn off all user
		/// interface support by analogy setting the target to an object will
		/// turn requesting the UI object to update itself to match the current
		/// state of the manager.
		/// </remarks>
		public virtual IUndoRedoUI UndoRedoUI
		{
			get {return _UndoRedoUI;}
			set {_UndoRedoUI = value;}
		}

		/// <summary>
		/// Gets a handle to the deafult stack.
		/// </summary>
		/// <value>Returns a Guid that identifies the handle to the stack.</value>
		public abstract object DefaultStackHandle { get; }

		/// <summary>
		/// Gets the current stack handle.
		/// </summary>
		public abstract object CurrentStackHandle { get; }

		/// <summary>
		/// Gets the Operation at the current stack index. Returns null if
		/// there are no operations indexed by the current stack.
		/// </summary>
		public abstract Operation CurrentOperation { get; }

		/// <summary>
		/// Creates a new stack and retrieves its handle.
		/// </summary>
		/// <param name="stackHandle">A Guid handle of the new stack.</param>
		public abstract void CreateStack(out object stackHandle);

		/// <summary>
		/// Selects the deafult stack for use with Undo/Redo and other operations.
		/// </summary>
		public abstract void SelectStack();

		/// <summary>
		/// Selects a specific stack as the current stack. All Undo/Redo
		/// operations will use the specified stack from now on.
		/// </summary>
		/// <param name="stackHandle">
		/// The handle of the stack as returned by CreateStack or
		/// DefaultStackHandle.
		/// </param>
		public abstract void SelectStack(object stackHandle);

		/// <summary>
		/// Removes all operations from the current operation stack. The default
		/// stack always exists, so the ClearStack method never raises
		/// exceptions.
		/// </summary>
		public abstract void ClearStack();

		/// <summary>
		/// Clears all operations from the stack.
		/// </summary>
		/// <param name="stackHandle">
		/// The handle of the stack as returned by CreateStack or
		/// DefaultStackHandle.
		/// </param>
		public abstract void ClearStack(object stackHandle);

		/// <summary>
		/// Removes an existing operation stack. If the specified stack
		/// is the current stack the default stack is activated.
		/// </summary>
		/// <param name="stackHandle">
		/// The handle of the stack as returned by CreateStack or
		/// DefaultStackHandle.
		/// </param>
		public abstract void DestroyStack(object stackHandle);

		/// <summary>
		/// Adds a new operation to the current operation stack.
		/// </summary>
		/// <param name="operation">
		/// The operation to add to the stack.
		/// </param>
		public abstract void AddOperation(Operation operation);

		/// <summary>
		/// Adds a new operation to a specific stack.
		/// </summary>
		/// <param name="stackHandle">
		/// The handle of the stack as returned by CreateStack or
		/// DefaultStackHandle.
		/// </param>
		/// <param name="operation">
		/// The operation to add to the stack.
		/// </param>
		public abstract void AddOperation(object stackHandle, Operation operation);

		public abstract void Undo();

		public abstract void Redo();
	}

	/// <summary>
	/// Manager implementation.
	/// </summary>
	internal class ManagerImplementation : Manager
	{
		private object _DefaultHandle;
		private object _CurrentHandle;
		private OperationStack _CurrentStack;
		private Hashtable _StackMap = new Hashtable();

		private string _DefaultRedoTooltip = string.Empty;
		private string _DefaultUndoTooltip = string.Empty;

		/// <summary>
		/// The default stack created here is never removed, because DestroyStack refuses its
		/// handle. Handles are boxed Guids stored as object.
		/// </summary>
		public ManagerImplementation()
		{
			//The constructor initializes a default stack for use.
			//1. Initialize the default stack handle.
			_DefaultHandle = Guid.NewGuid();
			_CurrentHandle = _DefaultHandle;
			
			//2. Create a stack to be used.
			OperationStack stack = new OperationStack();

			//3. Add the stack to the stack map.
			_StackMap.Add(_DefaultHandle, stack);

			//4. Paint the stack active;
			_CurrentStack = stack;
		}

		/// <summary>
		/// Unlike the UndoRedoUI setter, this constructor does not read the UI's current
		/// descriptions, so the default tooltips stay empty. The UI is brought up to date before
		/// the Undo/Redo handlers are attached.
		/// </summary>
		public ManagerImplementation(IUndoRedoUI targetUI) : base(targetUI)
		{
			//The constructor initializes a default stack for use.
			//1. Initialize the default stack handle.
			_DefaultHandle = Guid.NewGuid();
			_CurrentHandle = _DefaultHandle;
			
			//2. Create a stack to be used.
			OperationStack stack = new OperationStack();

			//3. Add the stack to the stack map.
			_StackMap.Add(_DefaultHandle, stack);

			//4. Paint the stack active;
			_CurrentStack = stack;

			//5. Tell UI to update itself.
			if (_UndoRedoUI != null)
			{
				//Force the UI to update itself since it will not have
				//been initialized.
				UpdateUndoRedoUI(stack);

				//Hook the UI events for this Manager. The handlers act
				//on the current stack when invoked.
				_UndoRedoUI.UndoRequested += new System.EventHandler(_UndoRedoUI_UndoRequested);
				_UndoRedoUI.RedoRequested += new System.EventHandler(_UndoRedoUI_RedoRequested);
			}
		}

		#region IXVEVO.CUE.Utilities.UndoRedoUtilities.Manager
		/// <summary>
		/// Gets a handle to the deafult stack.
		/// </summary>
		/// <value>Returns a Guid that identifies the handle to the stack.</value>
		public override object DefaultStackHandle
		{
			get {return _DefaultHandle;}
		}

		public override object CurrentStackHandle
		{
			get {return _CurrentHandle;}
		}

		/// <summary>
		/// Gets the Operation at the current stack index. Returns null if
		/// there are no operations indexed by the current stack.
		/// </summary>
		public override Operation CurrentOperation
		{
			// Index is the last operation still applied, so this is the operation the next Undo
			// would reverse.
			get
			{
				OperationStack stack = GetCurrentStack();
				if (stack != null && stack.Count > 0 && stack.Index >= 0)
				{
					return stack.Peek(stack.Index);
				}

				return null;
			}
		}

		public override IUndoRedoUI UndoRedoUI
		{
			get
			{
				return base.UndoRedoUI;
			}
			set
			{
				//Remove old events.
				if (_UndoRedoUI != null)
				{
					// Removing with a new delegate works because delegates compare equal by target
					// and method. The old UI must be detached before the field is replaced, or it
					// would keep driving this manager.
					_UndoRedoUI.UndoRequested -= new EventHandler(_UndoRedoUI_UndoRequested);
					_UndoRedoUI.RedoRequested -= new EventHandler(_UndoRedoUI_RedoRequested);
				}

				base.UndoRedoUI = value;
				if (_UndoRedoUI != null)
				{
					// The UI's descriptions at the moment it is attached become the fallback text.
					// That text is shown when nothing can be undone or redone, or when an
					// operation has no description.
					_DefaultRedoTooltip = _UndoRedoUI.RedoDescription;

					if (_DefaultRedoTooltip == null)
					{
						_DefaultRedoTooltip = string.Empty;
					}

					_DefaultUndoTooltip = _UndoRedoUI.UndoDescription;

					if (_DefaultUndoTooltip == null)
					{
						_DefaultUndoTooltip = string.Empty;
					}

					UpdateUndoRedoUI(GetCurrentStack());

					//Install new events.
					_UndoRedoUI.UndoRequested += new EventHandler(_UndoRedoUI_UndoRequested);
					_UndoRedoUI.RedoRequested += new EventHandler(_UndoRedoUI_RedoRequested);
				}
			}
		}

		/// <summary>
		/// The new stack is not selected. Call SelectStack with the returned handle to make it
		/// current.
		/// </summary>
		public override void CreateStack(out object stackHandle)
		{
			//1. Create a handle.
			stackHandle = Guid.NewGuid();

			//2. Create a new stack.
			OperationStack stack = new OperationStack();

			//3. Add the new stack to the stack map using the new handle.
			_StackMap.Add(stackHandle, stack);
		}

		/// <summary>
		/// Selects the deafult stack for use with Undo/Redo and other operations.
		/// </summary>
		public override void SelectStack()
		{
			_CurrentHandle = _DefaultHandle;
			_CurrentStack = GetCurrentStack();
			UpdateUndoRedoUI(_CurrentStack);	//Update the UI.
		}

		/// <summary>
		/// Selects a specific stack as the current stack. All Undo/Redo
		/// operations will use the specified stack from now on.
		/// </summary>
		/// <param name="stackHandle">
		/// The handle of the stack as returned by CreateStack or
		/// DefaultStackHandle.
		/// </param>
		public override void SelectStack(object stackHandle)
		{
			// The Hashtable lookup matches handles by Guid value.
			if (_StackMap.Contains(stackHandle))
			{
				_CurrentHandle = stackHandle;
				_CurrentStack = GetCurrentStack();
				UpdateUndoRedoUI(_CurrentStack);	//Update the UI.
			}
			else
			{
				//Throw exception
				throw new System.ArgumentException(
						"Specified stack does not exist", "stackHandle");
			}
		}

		/// <summary>
		/// Removes all operations from the current operation stack. The default
		/// stack always exists, so the ClearStack method never raises
		/// exceptions.
		/// </summary>
		public override void ClearStack()
		{
			OperationStack stack = GetCurrentStack();
			if (stack != null)
			{
				// Clear disposes every operation on the stack.
				stack.Clear();
				UpdateUndoRedoUI(stack);	//Need to update the UI.
			}
			else
			{
				//Throw exception
				throw new System.ArgumentException(
						"Specified stack does not exist", "stackHandle");
			}
		}

		/// <summary>
		/// Clears all operations from the stack.
		/// </summary>
		/// <param name="stackHandle">
		/// The handle of the stack as returned by CreateStack or
		/// DefaultStackHandle.
		/// </param>
		public override void ClearStack(object stackHandle)
			 
		{
			if (_StackMap.Contains(stackHandle))
			{
				OperationStack stack = _StackMap[stackHandle] as OperationStack;
				if (stack != null)
				{
					stack.Clear();
					// Handles compare by Guid value, so a separately boxed equal Guid also
					// updates the UI.
					if (stackHandle.Equals(_CurrentHandle))
					{
						UpdateUndoRedoUI(stack);	//Update the UI.
					}
				}
			}
			else
			{
				//Throw exception
				throw new System.ArgumentException(
						"Specified stack does not exist", "stackHandle");
			}
		}

		/// <summary>
		/// Removes an existing operation stack. If the specified stack
		/// is the current stack the default stack is activated.
		/// </summary>
		/// <param name="stackHandle">
		/// The handle of the stack as returned by CreateStack or
		/// DefaultStackHandle.
		/// </param>
		public override void DestroyStack(object stackHandle)
		{
			if (_StackMap.Contains(stackHandle))
			{
				// The default stack cannot be destroyed. Verify that we are
				// not trying to destroy it.
				if (_DefaultHandle.Equals(stackHandle) == false)
				{
					OperationStack stack = _StackMap[stackHandle] as OperationStack;
					if (stack != null)
					{
						// Stack diposal. This bit is important. The operations
						// are Dispose()'d, this notifies the operation that
						// it will no longer be needed and allows it to clean up
						// and free resources. Some operations will not depend
						// on Dispose(), others can use Dispose to free resources
						// like GDI objects and other costly resources.
						for (int i = 0; i < stack.Count; i++)
						{
							// Clear() below calls Dispose on each operation again, so Dispose
							// implementations must tolerate a second call. The base
							// Operation.Dispose(bool) does.
							System.IDisposable disposable = stack[i] as System.IDisposable;
							if (disposable != null)
							{
								disposable.Dispose();
							}
						}

						//Clear the actual stack.
						stack.Clear();
					}

					//Update the stack map.
					_StackMap.Remove(stackHandle);

					//Verify that we haven't just destroyed the active stack.
					if (stackHandle.Equals(_CurrentHandle))
					{
						//Select the default stack as the new active stack and get
						//a reference to it.
						SelectStack();
						// SelectStack has already set _CurrentStack to the default stack, so the
						// update below passes the current-stack check.
						OperationStack current = GetCurrentStack();

						UpdateUndoRedoUI(current);	//Update the UI.
					}
				}
				else
				{
					//Throw exception.
					throw new System.ArgumentException(
						"Cannot destroy the default stack",
						"stackHandle");
				}
			}
			else
			{
				//Throw exception.
				throw new System.ArgumentOutOfRangeException(
						"Specified stack does not exist", "stackHandle");
			}
		}

		/// <summary>
		/// Adds a new operation to the current operation stack.
		/// </summary>
		/// <param name="operation">
		/// The operation to add to the stack.
		/// </param>
		public override void AddOperation(Operation operation)
		{
			OperationStack stack = GetCurrentStack();
			if (stack != null)
			{
				// Push discards any undone operations above the index before adding the new one.
				stack.Push(operation);
				UpdateUndoRedoUI(stack);	//Update the UI.
			}
		}

		/// <summary>
		/// Adds a new operation to a specific stack.
		/// </summary>
		/// <param name="stackHandle">
		/// The handle of the stack as returned by CreateStack or DefaultStackHandle.
		/// </param>
		/// <param name="operation">
		/// The operation to add to the stack.
		/// </param>
		public override void AddOperation(object stackHandle, Operation operation)
		{
			// An unknown handle is silently ignored here, unlike SelectStack and ClearStack, which
			// throw.
			if (_StackMap.Contains(stackHandle))
			{
				OperationStack stack = _StackMap[stackHandle] as OperationStack;
				if (stack != null)
				{
					stack.Push(operation);
					if (stackHandle.Equals(_CurrentHandle))
					{
						UpdateUndoRedoUI(stack);	//Update the UI.
					}
				}
			}
		}
		#endregion

		#region Trigger Undo/Redo
		/// <summary>
		/// Works with or without an attached UI. Pop throws InvalidOperationException when nothing
		/// is left to undo.
		/// </summary>
		public override void Undo()
		{
			// Let the UI handler handle this for us
			_UndoRedoUI_UndoRequested(null, null);
		}

		/// <summary>
		/// Advance throws InvalidOperationException when nothing is left to redo.
		/// </summary>
		public override void Redo()
		{
			// Let the UI handler handle this for us
			_UndoRedoUI_RedoRequested(null, null);
		}
		#endregion

		#region Util Methods
		/// <summary>
		/// Initializes the Undo/Redo UI object bound to the Manager instance
		/// with the current state of the operations stack it is bound to. Also
		/// updates the name of the operation in the queue that will be undone
		/// or redone.
		/// </summary>
		/// <param name="stack">
		/// The operations stack linking the UI to.
		/// </param>
		private void UpdateUndoRedoUI(OperationStack stack)
		{
			//Update the UI only if the stack we are updating from is the
			//current stack. Otherwise the operation is transparently complete.
			if (_UndoRedoUI != null && stack == _CurrentStack)
			{
				// Example: Count 3 with two operations applied gives Index 1. Undo then shows
				// operation 1's UndoDescription and Redo shows operation 2's RedoDescription.
				// After everything is undone, Index is -1: Undo is disabled and Redo shows
				// operation 0.
				if (stack.Index >= 0)
				{
					_UndoRedoUI.UndoEnabled = true;
					string description = stack.Peek(stack.Index).UndoDescription;
					if (description == null || description.Length == 0)
					{
						description = _DefaultUndoTooltip;
					}
					_UndoRedoUI.UndoDescription = description;
				}
				else
				{
					_UndoRedoUI.UndoEnabled = false;
					_UndoRedoUI.UndoDescription = _DefaultUndoTooltip;
				}

				//Note: This arrangement means that when we undo_last entry of
				// the stack (not there yet) we'll show the description for do
				// last - 1 entry in the Redo menu.
				if (stack.Count > 0 && stack.TopOfStack == false)
				{
					_UndoRedoUI.RedoEnabled = true;
					string description = stack.Peek(stack.Index + 1).RedoDescription;
					if (description == null || description.Length == 0)
					{
						description = _DefaultRedoTooltip;
					}
					_UndoRedoUI.RedoDescription = description;
				}
				else
				{
					_UndoRedoUI.RedoEnabled = false;
					_UndoRedoUI.RedoDescription = _DefaultRedoTooltip;
				}
			}
		}

		/// <summary>
		/// Retrieves the current active operations stack.
		/// </summary>
		/// <returns>
		/// Returns a reference to the active operations stack.
		/// </returns>
		private OperationStack GetCurrentStack()
		{
			// The Hashtable indexer returns null for a missing key, so callers receive null rather
			// than an exception.
			return _StackMap[_CurrentHandle] as OperationStack;
		}

		/// <summary>
		/// A Handler for Undo requested. 
		/// Causes the Undo functionality of the archived IUndoRedoTarget object
		/// to be called.
		/// </summary>
		/// <param name="sender">
		/// The UI object that requested the Undo operation. This can be null.
		/// </param>
		/// <param name="e">
		/// Arguments for the Undo event. This can be null.
		/// </param>
		private void _UndoRedoUI_UndoRequested(object sender, System.EventArgs e)
		{
			// Pop moves the index down but leaves the operation in the stack, so a later Redo can
			// advance back to it. The index moves before Target.Undo runs. If the target throws,
			// the operation stays counted as undone and the UI is not refreshed.
			OperationStack stack = GetCurrentStack();

			// Get the next operation in the Undo cycle
			Operation operation = stack.Pop();

			// Create a new collection as needed by the Undo API
			OperationCollection ops = new OperationCollection();
			ops.Add(operation);

			// Call the Undo mechanism on the target. Let it handle sorting out
			// the order in which things are done and such.
			operation.Target.Undo(ops);

			// Update the user interface, we have a new stack that could reflect
			// different states
			UpdateUndoRedoUI(stack);
		}


		/// <summary>
		/// A Handler for Redo requested. 
		/// Causes the Redo functionality of the archived IUndoRedoTarget object
		/// to be called.
		/// </summary>
		/// <param name="sender">
		/// The UI object that requested the Redo operation. This can be null.
		/// </param>
		/// <param name="e">
		/// Arguments for the Redo event. This can be null.
		/// </param>
		private void _UndoRedoUI_RedoRequested(object sender,
																					 System.EventArgs e)
		{
			// Advance moves the index up before Target.Redo runs, so an exception from the target
			// leaves the operation counted as redone.
			OperationStack stack = GetCurrentStack();

			// Get the next operation in the Redo cycle
			Operation operation = stack.Advance();

			// Create a new collection as needed by the Redo API
			OperationCollection ops = new OperationCollection();
			ops.Add(operation);

			// Call the Redo mechanism on the target. Let it handle sorting out
			// the order in which things are done and such.
			operation.Target.Redo(ops);

			// Update the user interface, we have a new stack that could reflect
			// different states
			UpdateUndoRedoUI(stack);
		}
		#endregion
	}
}
