/*
 * Keeps the upload jobs shared between threads, keyed by a locally generated Guid, and hands them
 * to a worker in order. AddNewJob records a job and queues it, and AddJobToRetryQueue resets a job
 * found by its server-side id and queues it again ahead of new ones. GetNextJob blocks until one
 * of the two queues has an entry. Once a job gets a server id through SetJobServerJobID, the
 * also-blocking GetActiveJobs can return it while it is uploading or finishing. The other getters
 * and setters read or update single JobInfo fields under a lock on this object, which guards all
 * shared state.
 */
using System;
using System.Collections;
using System.Threading;
using System.Text;
using IXVEVO.DeviceEServices.ServiceTicket;

namespace IXVEVO.InstantShare
{
	public class JobList
	{
		/// <summary>
		/// Rough per-stage seconds used only for the time estimates in AddNewJob.
		/// </summary>
		const int	EST_JOB_CREATION_SECS = 59;
		const int	EST_FILE_UPLOAD_SECS = 180;
		const int	EST_JOB_COMPLETE_SECS = 59;

		HPISTrace trace = HPISTrace.Instance;

		/// <summary>
		/// Job Guids for status output; AddNewJob inserts each at index 0, so GetJobListStatus
		/// lists the newest job first.
		/// </summary>
		ArrayList	JobsList = new ArrayList();
		/// <summary>
		/// JobInfo of each job by local Guid. Every getter and setter expects the Guid to be here:
		/// a missing key yields null, and the member access after the cast then throws
		/// NullReferenceException.
		/// </summary>
		Hashtable	JobsHash = new Hashtable();
		Queue		JobsQueue = new Queue();			// queue of new jobs in FIFO order
		Queue		RetryQueue = new Queue();			// queue of retry jobs in FIFO order (unrelated to JobsQueue and is given a higher priority)

		/// <summary>
		/// Sentinel stored as ServerJobID until the server assigns one; jobs still holding it are
		/// left out of GetActiveJobs.
		/// </summary>
		Guid		NoServerJob = new Guid();
		/// <summary>
		/// Signalled whenever either queue gets an entry, so a worker blocked in GetNextJob wakes.
		/// </summary>
		AutoResetEvent	JobQueuedEvent = new AutoResetEvent(false);
		/// <summary>
		/// Signalled when a job receives its server id, waking a caller blocked in GetActiveJobs.
		/// </summary>
		AutoResetEvent	JobActiveEvent = new AutoResetEvent(false);

		public JobList()
		{
		}

		public void AddNewJob( string Identifier, Service ServiceInfo, string FileList, int TotalImages, bool bDownsample )
		{
			trace.Begin( "JobList.AddNewJob" );
			JobInfo newjob = new JobInfo();

			// our unique job identifier assigned by us
			newjob.JobGuid = System.Guid.NewGuid();
			// server job guid starts out empty and is filled in later during the uploading state
			newjob.ServerJobID = NoServerJob;
			// values from client
			newjob.Identifier = Identifier;
			newjob.ServiceInfo = ServiceInfo;
			newjob.OriginalFileList = FileList;
			newjob.ImagesTotal = TotalImages;
			newjob.Downsample = bDownsample;

			// Example: 3 images give 540 s of upload, and the total adds 59 s for creation and 59
			// s for finishing, 658 s in all.
			newjob.EstUploadTime = TimeSpan.FromSeconds( ( TotalImages * EST_FILE_UPLOAD_SECS ) );
			newjob.EstFinishTime = TimeSpan.FromSeconds( EST_JOB_COMPLETE_SECS );
			newjob.EstTotalTime = TimeSpan.FromSeconds( EST_JOB_CREATION_SECS ) + newjob.EstUploadTime + newjob.EstFinishTime;

			// All three collections and the event change under one lock, so a worker never
			// dequeues a Guid whose JobInfo is not yet in JobsHash.
			lock( this )
			{
				this.JobsList.Insert( 0, newjob.JobGuid ); // insert at begining so more recent is last
				this.JobsHash.Add( newjob.JobGuid, newjob );
				this.JobsQueue.Enqueue( newjob.JobGuid );
				this.JobQueuedEvent.Set();
			}

			trace.End( "JobList.AddNewJob" );
		}


		/// <summary>
		/// Finds the job whose server id matches and replaces its entry with a fresh JobInfo that
		/// keeps the local Guid and the client's inputs but has no server id. That Guid is then
		/// queued for retry. State, progress and estimates are not copied, so they start as a new
		/// JobInfo starts them; an unmatched id changes nothing.
		/// </summary>
		public void AddJobToRetryQueue( Guid ServerJobID )
		{
			JobInfo goodJob;
			JobInfo retryJob;

			lock( this )
			{
				// search through jobs for the one with the matching server job id
				foreach ( Guid guid in this.JobsHash.Keys )
				{
					goodJob = (JobInfo) this.JobsHash[guid];
					if ( goodJob.ServerJobID == ServerJobID )
					{
						// found it, so create a new job with our local data
						retryJob = new JobInfo();
						retryJob.JobGuid = goodJob.JobGuid;
						retryJob.ServerJobID = NoServerJob;
						retryJob.Identifier = goodJob.Identifier;
						retryJob.ServiceInfo = goodJob.ServiceInfo;
						retryJob.OriginalFileList = goodJob.OriginalFileList;
						retryJob.ImagesTotal = goodJob.ImagesTotal;
						retryJob.Downsample = goodJob.Downsample;

						// replace the old job with the new one
						this.JobsHash[guid] = retryJob;

						// add the internal id of the good job to the retry queue
						this.RetryQueue.Enqueue( goodJob.JobGuid );

						this.JobQueuedEvent.Set();
						// Leaving at once is required: the table was changed while its keys are
						// being enumerated, and another iteration would throw.
						break;
					}
				}
			}
		}


		/// <summary>
		/// Returns the next queued job, blocking while both queues are empty. The event is reset
		/// after a successful dequeue to drop a signal the dequeue already answered. Entries still
		/// queued are found anyway, because each call checks the queues before it waits.
		/// </summary>
		public Guid GetNextJob()
		{
			Guid NextJobGuid = new Guid();

			if ( this.GetNextQueuedJob( ref NextJobGuid ) )
				this.JobQueuedEvent.Reset();
			else
			{
				JobQueuedEvent.WaitOne();
				this.GetNextQueuedJob( ref NextJobGuid );
			}

			return NextJobGuid;
		}

		/// <summary>
		/// Returns false and leaves NextJobGuid untouched when both queues are empty.
		/// </summary>
		bool GetNextQueuedJob( ref Guid NextJobGuid )
		{
			// We check the retry queue before the regular queue, so retries get a higher priority.
			bool bFound = false;

			lock( this )
			{
				if ( this.RetryQueue.Count > 0 )
				{
					NextJobGuid = (Guid) this.RetryQueue.Dequeue();
					bFound = true;
				}
				else if ( this.JobsQueue.Count > 0 )
				{
					NextJobGuid = (Guid) this.JobsQueue.Dequeue();
					bFound = true;
				}
			}

			return bFound;
		}

		/// <summary>
		/// Same blocking pattern as GetNextJob but on JobActiveEvent: with no active job it waits
		/// for SetJobServerJobID to signal, then builds the list once more, which may still be
		/// empty.
		/// </summary>
		public ArrayList GetActiveJobs()
		{
			ArrayList joblist = new ArrayList();

			if ( this.GetActiveJobList( ref joblist ) )
				this.JobActiveEvent.Reset();
			else
			{
				JobActiveEvent.WaitOne();
				this.GetActiveJobList( ref joblist );
			}

			return joblist;
		}

		/// <summary>
		/// Active means Uploading or Finishing with a server id already set; the passed list is
		/// cleared first, and the result tells whether any job was found.
		/// </summary>
		bool GetActiveJobList( ref ArrayList joblist )
		{
			joblist.Clear();

			lock( this )
			{
				foreach ( Guid guid in this.JobsHash.Keys )
				{
					JobInfo job = (JobInfo) this.JobsHash[guid];
					if( job.State == JobStates.Uploading || job.State == JobStates.Finishing )
					{
						if ( job.ServerJobID != NoServerJob )
							joblist.Add( job.JobGuid );
					}
				}
			}

			if ( joblist.Count > 0 )
				return true;
			return false;
		}


		/// <summary>
		/// Concatenates each job's XmlInfo inside a JobList element, newest job first; with no jobs
		/// the result is just the opening and closing tags.
		/// </summary>
		public string GetJobListStatus()
		{
			StringBuilder jobstatus = new StringBuilder( "<JobList>\n" );

			lock( this )
			{
				foreach ( Guid guid in this.JobsList )
				{
					JobInfo job = (JobInfo) this.JobsHash[guid];
					jobstatus.Append( job.XmlInfo );
				}
			}

			jobstatus.Append( "</JobList>\n" );
			return jobstatus.ToString();
		}

		/// <summary>
		/// Like each per-job accessor below, this reads under the lock and needs a Guid already
		/// added by AddNewJob.
		/// </summary>
		public JobStates GetJobState( Guid JobGuid )
		{
			JobStates state = JobStates.Unknown;
			lock( this )
			{
				state = ((JobInfo) this.JobsHash[JobGuid]).State;
			}
			return state;
		}

		public int GetJobImagesTotal( Guid JobGuid )
		{
			int total = 0;
			lock( this )
			{
				total = ((JobInfo) this.JobsHash[JobGuid]).ImagesTotal;
			}
			return total;
		}

		public Service GetJobServiceInfo( Guid JobGuid )
		{
			Service service = new Service();
			lock( this )
			{
				service = ((JobInfo) this.JobsHash[JobGuid]).ServiceInfo;
			}
			return service;
		}

		public string GetJobOriginalFileList( Guid JobGuid )
		{
			string Files = "";
			lock( this )
			{
				Files = ((JobInfo) this.JobsHash[JobGuid]).OriginalFileList;
			}
			return Files;
		}

		public string GetJobUploadFileList( Guid JobGuid )
		{
			string Files = "";
			lock( this )
			{
				Files = ((JobInfo) this.JobsHash[JobGuid]).UploadFileList;
			}
			return Files;
		}

		public Guid GetJobServerJobID( Guid JobGuid )
		{
			Guid id = NoServerJob;
			lock( this )
			{
				id = ((JobInfo) this.JobsHash[JobGuid]).ServerJobID;
			}
			return id;
		}

		public bool GetJobDownsample( Guid JobGuid )
		{
			bool downsample = false;
			lock( this )
			{
				downsample = ((JobInfo) this.JobsHash[JobGuid]).Downsample;
			}
			return downsample;
		}

		/// <summary>
		/// Setting the server id wakes GetActiveJobs, which only lists a job once this id is
		/// present.
		/// </summary>
		public void SetJobServerJobID( Guid JobGuid, Guid newJobID )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).ServerJobID = newJobID;
				this.JobActiveEvent.Set();
			}
		}

		/// <summary>
		/// Every state change stamps the current time. Entering Finishing sets overall progress to
		/// the share reserved for uploading, and Complete sets it to 100; other states leave the
		/// percentage as it was.
		/// </summary>
		public void SetJobState( Guid JobGuid, JobStates state )
		{
			lock( this )
			{
				JobInfo job = (JobInfo) this.JobsHash[JobGuid];
				job.State = state;
				job.JobStateTimeStamp = DateTime.Now;

				if ( state == JobStates.Finishing )
					job.JobPercentComplete = job.UploadPercentCompleteFactor;
				else if ( state == JobStates.Complete )
					job.JobPercentComplete = 100;
			}
		}

		public void SetJobStatusMessage( Guid JobGuid, string Message )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).JobStatusMessage = Message;
			}
		}

		public void SetJobStatusCode( Guid JobGuid, int code )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).JobStatusCode = code;
			}
		}

		public void SetJobDetailURL( Guid JobGuid, string url )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).JobDetailURL = url;
			}
		}

		public void SetJobExceptionMessage( Guid JobGuid, string Message )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).ExceptionMessage = Message;
			}
		}

		public void SetJobExceptionInnerMessage( Guid JobGuid, string Message )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).ExceptionInnerMessage = Message;
			}
		}

		public void SetJobUploadFileList( Guid JobGuid, string FileList )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).UploadFileList = FileList;
			}
		}

		/// <summary>
		/// Values outside 0 to 100 are ignored and the previous factor stays.
		/// </summary>
		public void SetJobUploadPercentCompleteFactor( Guid JobGuid, int percent )
		{
			if ( percent < 0 || percent > 100 )
				return;

			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).UploadPercentCompleteFactor = percent;
			}
		}

		public void SetJobCurrentImageNum( Guid JobGuid, int CurrentImage )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).ImagesCurrent = CurrentImage;
			}
		}

		public void SetJobCurrentImageName( Guid JobGuid, string ImageName )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).ImagesCurrentName = ImageName;
			}
		}

		/// <summary>
		/// Call once per image, in upload order, after SetJobUploadBytesTotal. The previous image's
		/// share is folded into UploadCompleteLastFilePercent before being overwritten, and shares
		/// are fractions of the total, not percentages. Example: total 1,000,000 bytes, images of
		/// 250,000 then 750,000: the second call adds 0.25 to the completed share and sets the
		/// current share to 0.75. With a total of 0 the float division gives infinity or NaN rather
		/// than throwing.
		/// </summary>
		public void SetJobCurrentImageBytesOriginal( Guid JobGuid, long nbytes )
		{
			JobInfo job;
			lock( this )
			{
				job = (JobInfo) this.JobsHash[JobGuid];

				// Before reusing these job stats for the next image, update the
				// total percent of all images uploaded before us in the queue.
				job.UploadCompleteLastFilePercent += job.ImagesCurrentPercentOfTotal;

				// Store the size of the current image.
				job.ImagesCurrentBytesOriginal = nbytes;

				// And what this image's percent is of the total upload.
				job.ImagesCurrentPercentOfTotal = (float)nbytes / (float)job.UploadBytesTotal;
			}
		}

		public void SetJobCurrentImageBytesActual( Guid JobGuid, long nbytes )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).ImagesCurrentBytesActual = nbytes;
			}
		}

		public void SetJobCurrentImageBytesSent( Guid JobGuid, long nbytes )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).ImagesCurrentBytesSent = nbytes;
			}
		}

		public void SetJobUploadBytesTotal( Guid JobGuid, long nbytes )
		{
			lock( this )
			{
				((JobInfo) this.JobsHash[JobGuid]).UploadBytesTotal = nbytes;
			}
		}
	}
}
