namespace IXVEVO.CUE.Utilities.InteropServices
{
    /// <summary>
    /// Summary description for TapasCode.
    /// </summary>
    public enum TapasCode
    {
        #region Tapas Status Codes
        /// <summary>
        /// Device and transaction codes share one value space, so a new member must not reuse a
        /// number already taken in either region. None stays at zero as the default of an unset
        /// field.
        /// </summary>
        None=0,
        TC_None=None, // the name the dialogs use for None
        /*********** Device Related Error/Warning codes *****/
		//All values here are TAPAS error/warning codes
		/*
		* NOTIFICATION:  following are warnings
		*/
		TAPAS_TS_ERROR_LIU_RECONFIGURATION=10000, // This warning is issued if a LIU is reconfigured either by a card insertion or removal
		/// <summary>
		/// Device warnings and errors run from 10000 upward, mostly on even steps, leaving odd
		/// values free for related codes such as 10049 and 10209.
		/// </summary>
		TAPAS_TS_ERROR_DOCUMENT_MEMORY_FULL=10002, // Print or scan jobs have depleted the available memory.
						// Some of the elements (pages for now) of a previously queued print job may not
						// get printed.  Currently the printing continues, but the memory gets full before
						// the printing completes.  A new page to the doc would emit this warning.
		TAPAS_TS_ERROR_COVER_OPEN=10004, // This is issued is scanner is in use and the cover is open

		/*
		* COMMUNICATION WITH DEVICE is lost.  Wait 5 and try it again.  was -245
		*/
		TAPAS_TS_ERROR_COMMUNICATION_LOST=10010, // This is issued if the driver has to reset the device in a multithreaded
						// environment since some other thread is in the middle of I/O blocking.
		TAPAS_TS_ERROR_COMMUNICATION_TEST_FAILED=10012, // This is issued if the communication test built into driver on
						// a 995 device fails

		/*
		* PRINT PEN problems
		*/
		TAPAS_TS_ERROR_PEN_LOW=10020, // This is issued if the black print pen is running low on ink
		TAPAS_TS_ERROR_PEN_ERROR=10022, // This is issued if the print pen is either not installed or if there is a
						// an unrecoverable error.
		TAPAS_TS_ERROR_PEN_ALIGNMENT=10024, // This is issued if the print pen alignment is off
		TAPAS_TS_ERROR_PEN_MISSING=10026, // This is issued if one or both print pens are missing which are now needed
						// for two pen printing
		TAPAS_TS_ERROR_PEN_SHORTS=10028, // This is issued if one or both print pens have electrical shorts (maybe
						// because of direct sunlight or high temperature, this is an UNRECOVERABLE problem


		/*
		* PAPER problems like paper jams or too small/large
		*/
		TAPAS_TS_ERROR_CANT_PICK_ASF=10030, // This is issued if the print job is targetted to the ASF cassettes but
						// the paper is not being picked properly.  This is a recorerable error
		TAPAS_TS_ERROR_CANT_PICK_ADF=10032, // This is issued if the print job is targetted to the ADF but the
						// paper is not being picked properly
		TAPAS_TS_ERROR_PAPER_SIZE=10034, // This is issued if the print job is targetted to either the ADF or the
						// ASF but the paper is either too small or too large
						// If this error is issued, the driver will still wait for user to load the paper
						// and try again instead of failing.  User can still cancel.  It is desirable
						// that driver upon receiving this error automatically checks if correct size paper
						// is available.
		TAPAS_TS_ERROR_PAPER_MISMATCH=10036, // This is issued if the paper reported by the driver does not match the
						// paper in use
						// If this error is issued, the driver will still wait for user to load the paper
						// and try again instead of failing.  User can still cancel.  It is desirable
						// that driver upon receiving this error automatically checks if correct size paper
						// is available.

		TAPAS_TS_ERROR_PRINT_CARRIAGE_STALLED=10038, // This is issued if there is a fatal problem with the printing
                                                // mechanism and that the driver cannot do anything about it.
                                                // If case of the 380, this issue will show up if the 380
                                                // is reporting negative lines ready for the stripe being printed

        // Avatar
        TAPAS_TS_ERROR_PAPER_JAM = 10040, // This is issued if there is a paper jam
        /// <summary>
        /// Numbers in this block sit close to the TAPAS_TR_BIG_TROUBLE value of 10050 and to the
        /// ADF codes 10053 to 10059 declared further down, so check the whole enum before adding
        /// here.
        /// </summary>
        TAPAS_TS_ERROR_DRY_TIME = 10042, // Issued if paper printed but has not dried as deduced from "wait between printing" parameter
        TAPAS_TS_ERROR_OUT_OF_PAPER =10044 , // This is issued if there is no paper
        TAPAS_TS_ERROR_PAPER_WIDTH = 10046, // width clamp issue
        TAPAS_TS_ERROR_SCAN_MISFEED = 10048, // Issue if doc misfeed
        /// <summary>
        /// This uses the odd value 10049, between 10048 and the 10050 transaction code, so it
        /// cannot be renumbered upward by one without a clash.
        /// </summary>
        TAPAS_TS_ERROR_PAPER_NARROW = 10049, // width issue but detected in the protocol
        /*
         * Firmware is of wrong revision or corrupt or an hardware error
         */

        // Quasar
        TAPAS_TS_ERROR_VDI_FIRMWARE_REV_MISMATCH=10060, // This is issued if the device firmware rev is different from that
						// assumed by drivers.  This also gets raised if the driver is
						// able to detect a bad version of firmware (like 380F for instance
						// in 880 or 1240).  This is probably the most recoverable problem
						// with the device since update fw by call procedures.
		TAPAS_TS_ERROR_VDI_DEVICE_IN_FACTORY_MODE=10062, // This is issued if the device looks like in the factory mode.
						// This occurs because if the device scan carriage was ruptured by
						// some means
		TAPAS_TS_ERROR_VDI_MISSING_CRITICAL_SYSTEM_FILE=10064, // This is issued if the driver is unable to locate a file in
                                                // Registry\Vdi that is needed for operation
		TAPAS_TS_ERROR_VDI_MISSING_OR_UNSUPPORTED_LIU=10066, // This is issued if the driver is unable to locate a device or
						// support the device connected to the right hand side.  This means
						// driver will not load either.
		TAPAS_TS_ERROR_VDI_DEVICE_INITIALIZING=10068, // This is a temporary warning and is issued if the device is intializing
						// or not ready
		TAPAS_TS_ERROR_VDI_NO_DEVICE_FOUND=10070, // This is if driver cannot find a 995 device



		// scan job failures
		TAPAS_TS_ERROR_SCAN_FAIL=10080, // issued if scanG returns FAIL for any reason
		/// <summary>
		/// Print has its own out of disk space code at 10400, so scan and print failures stay apart
		/// when the code is logged.
		/// </summary>
		TAPAS_TS_ERROR_SCAN_OUT_OF_DISK_SPACE=10082, // This is issued if there is not enough disk space.
						// Distinct from out of memory since it mainly indicates issues
						// with the driver's Vdi work area directory which is somewhere on the C drive
                        // which is otherwise occupied.
		TAPAS_TS_ERROR_SCAN_NO_WORD_PROCESSOR=10084, // This is issued if the scan job is to be routed to a word processor but the
						// driver is unable to find one. One way this can happen is if Office drivers
						// are not installed.
		TAPAS_TS_ERROR_SCAN_FAIL_OCR=10086, // if character recognition fails. OCR should NOT fail based upon quality
						// of data in image file at this time (1999).  To fail, it should have a different return code
		TAPAS_TS_ERROR_SCAN_NO_TEXT_FORMAT=10088, // issued if driver cannot format scanned text into user's word processor
		/// <summary>
		/// Values from 10080 to 10092 belong to scan jobs, and values from 10100 upward belong to
		/// the image viewer.
		/// </summary>
		TAPAS_TS_ERROR_SCAN_NO_PROCESSOR=10090, // This is issued if the driver cannot send the scanned image to any processor
		TAPAS_TS_ERROR_SCAN_COVER_BLANK=10092, // This is issued if the scanned image is blank due to an issue with the cover being closed or ?
						// This is a new Normandy driver alert (1/00)
		// generic image viewer operations that include image viewer errors in case of
		// Word, Excel and thumbnail views that use image file viewer APIs
		TAPAS_TS_ERROR_VIEWER_MEMORY=10100, // Usually due to not enough memory
		/// <summary>
		/// Viewer codes run from 10100 to 10114 in steps of two.
		/// </summary>
		TAPAS_TS_ERROR_VIEWER_FILE_IO=10102, // This is issued mainly if there is a file I/O problem, usually because the driver is busy doing something
                        // else on behalf of another view or device
		TAPAS_TS_ERROR_VIEWER_FILE_NOT_FOUND=10104, // This is issued if file is not found or is deleted
		/// <summary>
		/// The value is compared by number, so renaming the member keeps stored or logged codes
		/// valid but renumbering it does not.
		/// </summary>
		TAPAS_TS_ERROR_VIEWER_FILENAME_INVALID=10106, // This is issued if file name is wrong or does not match the expected weird syntax used
                 // by Swordfish
		TAPAS_TS_ERROR_VIEWER_FILE_FORMAT_NOT_SUPPORTED=10108, // This is issued if the file format is not supported.  Valid only for
                  // some cases
		TAPAS_TS_ERROR_VIEWER_OPERATION_NOT_SUPPORTED=10110, // This is issued if there is an unsupport operation requested.
                    // Valid only in some cases
		TAPAS_TS_ERROR_VIEWER_CANT_CROP=10112, // This is issued if the driver cannot crop the image file for some reason
						// The most likely cause is because the crop may be too small.
		TAPAS_TS_ERROR_VIEWER_SUPPORTED_FORMATS=10114, // This is issued if the file format used is not appropriate for a generic purpose function



		// fax broadcast operation codes
		TAPAS_TS_ERROR_FAX_BROADCAST_FAIL=10200, // miscellaneous fail.  Indicates something went very wrong.  You might want to
						// close the fax panel and reopen it.
		TAPAS_TS_ERROR_FAX_RECEIVE_FAIL=10202, // This is issued during potential issue with fax receive part of the driver
                    // May indicate the driver may need to be restarted


		// fax send operation codes
		TAPAS_TS_ERROR_FAX_SEND_FAIL=10204, // Issued if there is an error in sending a fax



		// general fax driver calls
		TAPAS_TS_ERROR_FAX_LOG_NO_DATA=10206, // This is issued if there is no data in the fax log if the driver gets called to view the log




		// delete operations
		TAPAS_TS_ERROR_FAX_LOG_DELETE_DATA=10208, // This is indicates there is no data in the driver to do a delete operation, equivalent of
                // error like "DELETE failed because there is no data"
                // The other way this can happen is if data is to be deleted from
                // selected log type but the selected log type is empty


		TAPAS_TS_ERROR_FAX_LOG_DELETE_ENTRY=10209, // Indicates that a specific entry related to a delete operation is not found
                 // Usually implies a programming or logic error


		// Send Fax operation issues
		TAPAS_TS_ERROR_FAX_DUPLICATE_MEMBER=10210, // when trying to enter duplicates fax numbers in the send Fax to list this message is used
						// The driver does not allow duplicates in the Fax To list


		// Speed Dial List error operations
		TAPAS_TS_ERROR_FAX_INVALID_SPEED_DIAL=10212, // issued if user enters an invalid speed dial
		/// <summary>
		/// Fax codes run from 10200 to 10226. 10209 is the one odd value in that range.
		/// </summary>
		TAPAS_TS_ERROR_FAX_DUPLICATE_GROUP_NAME=10214, // This warning is issued if the user tries to create a new group with a name that already exists
		/// <summary>
		/// This member lacks the ERROR part found in its neighbours' names, but it is still in the
		/// fax range.
		/// </summary>
		TAPAS_TS_FAX_SENT_PARTS_CUT_OFF=10216, // This warning is issued if parts of the intended fax are cut off when aligning to fit the page



		// Preview fax image from documents cassette problems
		TAPAS_QUALITY_TS_FAX_IMAGE_BLANK=10218, // This warning is issued if the page in the memory when being fit to the page results
                        // in a blank page since in the process of resizing it got compressed out to too
                        // small size


		// new /* Quality notifications */
		TAPAS_TS_ERROR_FAX_COLOR_NOT_SUPPORTED=10220, // This warning is issued if the fax is being 'sent' to a non color device


		// Answer Fax related issues
		TAPAS_TS_ERROR_FAX_NO_ANSWER=10222, // This issued if fax called to answer which produces an error
		/// <summary>
		/// Answer related codes 10222 to 10226 follow the quality notifications in numeric order.
		/// </summary>
		TAPAS_TS_ERROR_FAX_BUSY=10224, // This issued if fax device is busy
		/// <summary>
		/// This is the last fax value. Copy codes start at 10300.
		/// </summary>
		TAPAS_TS_ERROR_FAX_COLOR_FROM_MEMORY_UNSUPPORTED=10226, // This issued if fax from Memory being previewed is in color



		// copy job Error/warning code
		TAPAS_TS_ERROR_COPY_FAIL=10300, // This is returned if the copy job fails for some undeterminable reason
		/// <summary>
		/// Copy job codes only use 10300 and 10302.
		/// </summary>
		TAPAS_TS_ERROR_COPY_EXCEEDED_MEMORY=10302, // This is returned if copy job exceeds memory



		// print job failure issues - these codes were developed on Brainstorm
		// core team guidelines and propagated to drivers after Winston

		// print failures

		// general errors
		TAPAS_TS_ERROR_PRINT_OUT_OF_DISK_SPACE=10400, // This is issued if there is not enough disk space.
						// Distinct from out of memory since it mainly indicates issues
						// with the driver's Vdi work area directory which is somewhere on the C drive
                        // which is otherwise occupied.
		TAPAS_TS_ERROR_PRINT_FILE_NOT_FOUND=10402, // tried to print from memory but file in memory
								// or somewhere referenced and is not found.

        // Avatar
        TAPAS_TS_ERROR_PRINT_OUT_OF_MEMORY = 10404, // print out of memory.  This generally means that you could not allocate
                        // buffers necessary.  This error is just plain bad since there is not much
                        // you can do to get out of this condition.
        TAPAS_TS_ERROR_PRINT_NOT_RESPONDING = 10406, // This is issued if communication with the printer is lost or printer is
                        // not responding.  Even if  the printer was powered off when this
                        // error occurs, printer will have to be powered ON.  This is because the
                        // power is still supplied thru the power supply brick switched over to a
                        // low power mode.  Message is "Driver is not communicating with the printer.
                        // Make sure printer is properly plugged in, turned on and connected."
		// printer mechanism issues
		TAPAS_TS_ERROR_PRINT_IMPROPER_POWER_OFF = 10438, // driver in V3 will throw this condition if printer has been powered
									// off in the middle of a transfer

                                                // Avatar
        TAPAS_TS_ERROR_PRINT_MECHANISM_ERROR = 10408, // This is the generic error that V3 would throw if the printer mechanism
                                        // has something wrong.  Driver cannot do anything but suspend operation
                                        // and try to recover by the best means possible.
        TAPAS_TS_ERROR_PRINT_OUT_OF_PAPER=10410, // This is issued if there is no paper
		// print cartridge type of issues
        TAPAS_TS_ERROR_PRINT_INCOMPATIBLE_PRINT_CARTRIDGE = 10412, // This is similar to V2200 where memory chip does not seem to be a valid
                                                // print cartrdige according to the printer. Doing additional inserts
                                                // should not make it go away
        TAPAS_TS_ERROR_PRINT_CARTRIDGE_ERROR = 10414, // This is issued if the printer detects problems on the communication
                                        // link to the pen or an illegal number of pens is inserted
                                        // driver spec says
                                        //
                                        // The printer cannot detect the print cartridge installed.
                                        // Do the following:
                                        //
                                        // Remove the print cartridge   from the printer.
                                        // Move the print carriage  to   the side of the printer.
                                        // Reinstall the print cartridge within the printer.
                                        // If the print cartridge   is installed in the wrong slot or two print cartridges   are
                                        // installed,   remove and reinstall the cartridges. If the problem persists, check your
                                        // printer's direct   Web access   or customer service website.


		// Help related warning
        TAPAS_TS_ERROR_PRINT_GET_HELP_FROM_HP = 10416, // This is generic when the driver wants to check the help file which is provided
                                        // by IXVEVO.  Most likely an hardware error. Presented with a link to IXVEVO's support
                                        // website.  Generally means contact IXVEVO, this code should not be used willy nilly
                                        // by the drivers and really is generated internally by vdi core driver.

		// user corrective actions
        TAPAS_TS_ERROR_PRINT_CLEAR_PAPER_JAM = 10418, // This is the generic help if paper jam occurs and needs removal
        /// <summary>
        /// The complex paper tray codes run in steps of two from 10420 to 10436.
        /// </summary>
        TAPAS_TS_ERROR_PRINT_DIRECTLY_TO_PRINTER = 10420, // this is used in complex paper tray scenarios if user has a problem
                                        // with printing and wants to print directly to printer
        TAPAS_TS_ERROR_PRINT_CHANGE_PRINT_SETTINGS = 10422, // this is used in complex paper tray scenarios to destroy existing DEVMODE
                                        // until user takes some action
        TAPAS_TS_ERROR_PRINT_SET_CUSTOM_PRINT_SETTINGS =10424 , // this is used in complex paper tray scenarios to instruct user to set well
                                        // defined print settings
        TAPAS_TS_ERROR_PRINT_SET_DEFAULT_PRINT_SETTINGS =10426 , // this is used in complex paper tray scenarios to destroy existing DEVMODE
                                        // until user takes some action
        TAPAS_TS_ERROR_PRINT_PAPER_MISMATCH = 10428, // this is used in complex paper tray scenarios for paper mismatches
        /// <summary>
        /// This is a separate code from TAPAS_TS_ERROR_PAPER_JAM (10040) and
        /// TAPAS_TS_ERROR_PRINT_CLEAR_PAPER_JAM (10418), so a handler that matches on jams must
        /// list all three.
        /// </summary>
        TAPAS_TS_ERROR_PRINT_PAPER_JAM = 10430, // this is used in complex paper tray scenarios for paper jams
        /// <summary>
        /// The banner codes 10432 and 10434 are used together when banner printing is set up.
        /// </summary>
        TAPAS_TS_ERROR_PRINT_REMOVE_BANNER_PAPER = 10432, // Banner printing used to send a job causes a remove banner dialog (the simple email chime dialog
        TAPAS_TS_ERROR_PRINT_HAVING_PROBLEMS_PRINTING_BANNER =10434, // This is issued if the devmode associated with banner printing is passed to a non-banner printing printer
        /// <summary>
        /// The value 10438 is declared above, ahead of 10408, so source order is not numeric order
        /// in this region.
        /// </summary>
        TAPAS_TS_ERROR_PRINT_AUTOMATIC_TWOSIDED_PRINTING_MODULE_MISSING = 10436, // issued if the ATP module is not installed and does not exist

        // Automatic Printer Alignment
        TAPAS_TS_ERROR_BAD_ALIGN=10500, // The printer was unable to align the pens properly. Contact their nearest service center
        /// <summary>
        /// Proofsheet and memory card codes share the range 10600 to 10642 in steps of two.
        /// </summary>
        TAPAS_TS_ERROR_PROOFSHEET_SMALLMEDIA_INCOMPATIBLE = 10600, // proofsheets incompatible with snapshot size
        TAPAS_TS_ERROR_PROOFSHEET_PAPER_SIZE_MISMATCH=10602, // Proofsheets ordered for semi-gloss paper, but paper used is not semi-gloss
        /// <summary>
        /// Memory card codes are mixed in with the proofsheet codes here, so a code's name prefix,
        /// not its numeric range, tells the two groups apart.
        /// </summary>
        TAPAS_TS_ERROR_MEMORY_CARD_UPSIDE_DOWN=10604, // upside down memory card trying to printout proofsheets
        TAPAS_TS_ERROR_MEMORY_CARD_NOT_INSERTED=10606, // no memory card inserted while trying to printout proofsheets
        TAPAS_TS_ERROR_MEMORY_CARD_ONLY_ONE=10608, // one memory card is missing
        TAPAS_TS_ERROR_MEMORY_CARD_UNSPECIFIED_ERROR=10610, // unspecified error in reading memory card while printing proofsheets
        TAPAS_TS_ERROR_PROOFSHEET_NOT_READABLE=10612, // proofsheets ordered can't be read by the device, may be the device is too old to understand advance layout codes
        TAPAS_TS_ERROR_PROOFSHEET_ROTATE = 10614, // proofsheets cannot print enough proofsheets from remainder photos, may be too few remainder photos
        /// <summary>
        /// Several memory card codes exist for different stages, such as inserted, slot, backwards
        /// and IO. Match on the exact member.
        /// </summary>
        TAPAS_TS_ERROR_MEMORY_CARD_INVALID_FILES = 10616, // some of the files in the memory card are invalid. They may be either corrupted or 
                                                          // not conforming the standards.
        TAPAS_TS_ERROR_PROOFSHEET_NO_IMAGES_SELECTED = 10618, // no images selected during proofsheets printout
        /// <summary>
        /// Layout, paper type and files-not-found each get their own code so the message can point
        /// to the cause.
        /// </summary>
        TAPAS_TS_ERROR_PROOFSHEET_LAYOUTS_ERROR = 10620, // cannot find valid layout to print on selected media during proofsheets printout
        TAPAS_TS_ERROR_PROOFSHEET_PAPER_TYPE_ERROR = 10622, // cannot print selected paper during proofsheets printout
        TAPAS_TS_ERROR_PROOFSHEET_FILES_NOT_FOUND = 10624, // cannot find at least one file required for proofsheets printout
        TAPAS_TS_ERROR_PROOFSHEET_UNSPECIFIED_ERROR = 10626, // unspecified error cannot read memory card during proofsheets printout, 2nd try error message
        TAPAS_TS_ERROR_MEMORY_CARD_IN_SLOT = 10628, //unspecified error cannot read memory card during proofsheets printout,
                                                    //If the error occurs repeatedly after taking out and reinserting the
                                                    // memory card reinsert the memory card in a different slot.
        /**
         * cannot find photos proofsheet error recommends reprinting the photos and trying again.
         * However, if the photos are not found the first time, they will not be found a second of third time.
         */
        TAPAS_TS_ERROR_MEMORY_CARD_NO_PHOTOS = 10630,
        /// <summary>
        /// This applies when the image selection mode is set to remainders.
        /// </summary>
        TAPAS_TS_ERROR_PROOFSHEET_NOT_RECOGNIZED = 10632, // Proofsheets not recognized in remainder photos, user specfied image selection mode is set to remainders
        TAPAS_TS_ERROR_MEMORY_CARD_BACKWARDS = 10634, // memory card inserted backwards
        TAPAS_TS_ERROR_PROOFSHEET_UNREADABLE_FILES = 10636, //found unreadable files error recommending printing the files again
        TAPAS_TS_ERROR_PROOFSHEET_NOT_FOUND = 10638, // No proofsheets found on the pictures recommends using different images.
        /// <summary>
        /// ADF codes use 10053 to 10059, which fall inside the gap between device codes 10049 and
        /// 10060. They are declared here, away from their numeric neighbours.
        /// </summary>
        TAPAS_TS_ERROR_ADF_PAPER_JAM = 10053, //ADF paper jam
        TAPAS_TS_ERROR_ADF_LOAD_FAILED = 10054, // ADF load failed
        TAPAS_TS_ERROR_ADF_SMALLPAPER_INCOMPATIBLE = 10055, // attempt to print from ADF on small media as the device is not capable
        TAPAS_TS_ERROR_ADF_FITTOPAGE_INCOMPATIBLE = 10056, // attempt to print photofit to page from ADF
        /// <summary>
        /// 10057 to 10059 are validation errors from print settings and do not come from the
        /// device.
        /// </summary>
        TAPAS_TS_ERROR_CUSTOM_SIZE_INCORRECT = 10057, // user entered an unbelievable custom size during print settings 
        TAPAS_TS_ERROR_TOO_MANY_COPIES = 10058, // tried to print too many copies, validate according to content
        TAPAS_TS_ERROR_LOADED_SELECTED_MISMATCH = 10059, // user selected media mismatches loaded media
        /// <summary>
        /// Memory card codes continue at 10640 and 10642, after the ADF block.
        /// </summary>
        TAPAS_TS_ERROR_MEMORY_CARD_DONT_REMOVE = 10640, // don't remove memory card statement
        /// <summary>
        /// This is the last device code. Tools codes below start in the low hundreds.
        /// </summary>
        TAPAS_TS_ERROR_MEMORY_CARD_IO = 10642,  // Memory card IO issues. Usually this means an issue with the memory card, either in the reader or the card itself
        /******* End of Device Related Error/Warning codes *****/
        #endregion
        #region Tools Unique Error/Warning codes
        /*********** Tools Unique Error/Warning codes *****/
		// Following TAPAS codes are from PrintApplib.h
		// TAPAS Error codes for PrintApp
        // Following are transactions on forward "tours"
        TOUR_RUN_2100 = 333,
        /// <summary>
        /// Tour run codes count up by one from 333 to 339. They are not in the device code order.
        /// </summary>
        TOUR_RUN_2200 = 334,
        TOUR_RUN_2150 = 335,
        TOUR_RUN_6100 = 336,
        TOUR_RUN_2170 = 337,
        /* Following are transactions on tour 1000, counting linearly */
        TOUR_RUN_1000 = 338,
        /* Following are transactions on tour 4100, counting linearly */
        TOUR_RUN_4100 = 339,
        /* Followning is transaction on Forward Home */
        TAPAS_HOME_RUN=444,
       // Following are transactions on linearly counting tours
        TAPAS_HOME=1001,

        /* Following transactions are on forward tours */
        TAPAS_HP_DIRECTOR=2000,
        /// <summary>
        /// This transaction code sits at 10050, inside the device range, between 10049 and the ADF
        /// codes at 10053.
        /// </summary>
        TAPAS_TR_BIG_TROUBLE=10050, // This is returned if the Transaction running engine is unable to start the IXVEVO Director on any of the Transactions
                                    // driver gets called.  It also gets called if the HPDirector does not return a valid code
                                    // or if the IXVEVO Director has exited with a problem.


		/* Fax Action */
		TAPAS_DR_OJSET_COPY_SETTINGS=3004, // This shows up if the driver is unable to set the copy device options


		/* SendFax transactions */
		TAPAS_DR_SENDFAX=6000, // SendFax tab
		/// <summary>
		/// Send fax transactions start at 6000.
		/// </summary>
		TAPAS_DR_SENDFAX_EDITCONTENTS=6018, // if Edit Contents button is pressed on the SendFax Tab

		// FaxLog
		TAPAS_DR_FAXLOG_PENDING=6026,
		/// <summary>
		/// Fax log values step by two from 6026 to 6032.
		/// </summary>
		TAPAS_DR_FAXLOG_SENT=6028,
		TAPAS_DR_FAXLOG_RECEIVED=6030,
		TAPAS_DR_FAXLOG_BLOCKED=6032,
		// FaxSettings
		TAPAS_DR_FAXSET_REPORTING=6036,
		/// <summary>
		/// Fax settings codes step by two from 6036. 6050 is used by speed dial, so VOLUME takes
		/// 6052.
		/// </summary>
		TAPAS_DR_FAXSET_RECEIVING=6038,
		TAPAS_DR_FAXSET_FAX_FORWARD=6040,
		TAPAS_DR_FAXSET_PERSONAL=6042,
		TAPAS_DR_FAXSET_ANSWERING=6044,
		TAPAS_DR_FAXSET_PAPER=6046,
		TAPAS_DR_FAXSET_DIALING=6048,
		TAPAS_DR_FAXSET_VOLUME=6052,
        //Speed Dial List transactions
		TAPAS_DR_SPEED_DIAL_SETUP=6050,
		/// <summary>
		/// Speed dial codes are 6050, 6054 and 6056, mixed in with the fax settings values.
		/// </summary>
		TAPAS_DR_SPEED_DIAL_NEW_ENTRY=6054,
		TAPAS_DR_SPEED_DIAL_NEW_GROUP=6056,
        //Fax Setup Wizard transactions
		TAPAS_DR_FAX_SETUP_WELCOME=6400,
		/// <summary>
		/// Setup wizard steps are not evenly spaced. Keep the existing values when inserting a
		/// step.
		/// </summary>
		TAPAS_DR_FAX_SETUP_ISDN=6402,
		TAPAS_DR_FAX_SETUP_NAME=6410,
		TAPAS_DR_FAX_SETUP_OUTSIDE_LINE=6412,
		TAPAS_DR_FAX_SETUP_PHONE_LINE=6420,
		TAPAS_DR_FAX_SETUP_FAX_NUMBER =6430,
		TAPAS_DR_FAX_SETUP_PHONE_NUMBER =6435,
		TAPAS_DR_FAX_SETUP_SHARED_NUMBER = 6440,
		TAPAS_DR_FAX_SETUP_ANSWERING_MACHINE=6450,
		TAPAS_DR_FAX_SETUP_MODEM_AND_FAX=6460,
		TAPAS_DR_FAX_SETUP_FINISH=6462,
		TAPAS_DR_FAX_SETUP_TEST_PAGE=6470,

		/* Image Editor */
		TAPAS_IMAGEEDITOR=7000,
		/// <summary>
		/// Image editor dialog codes step by two from 7016 to 7050.
		/// </summary>
		TAPAS_DR_VIEWER_ROTATE_DIALOG=7016,
		TAPAS_DR_VIEWER_RESIZE_DIALOG=7018,
		TAPAS_DR_VIEWER_COLOR_DIALOG=7022,
		TAPAS_DR_VIEWER_BRIGHTNESS_DIALOG=7024,
		TAPAS_DR_VIEWER_SHARPEN_DIALOG=7026,
		TAPAS_DR_REDEYE_REMOVAL=7028,
		TAPAS_DR_EDITOR_PHOTO_TITLE=7030, // This gets fired when you want to edit the titles
		/// <summary>
		/// The CPP values from 7034 to 7050 each name one creative print layout.
		/// </summary>
		TAPAS_DR_VIEWER_CREATIVE_PRINT=7032, // this gets called when CreativeAdded is called in IHPImageEditor.cs
		TAPAS_DR_VIEWER_CPP_ACTUAL_SIZE=7034,
		TAPAS_DR_VIEWER_CPP_WALLET_SIZE=7036,
		TAPAS_DR_VIEWER_CPP_FOUR_PER_PAGE=7038,
		TAPAS_DR_VIEWER_CPP_FIT_TO_PAGE=7040,
		TAPAS_DR_VIEWER_CPP_POSTER=7042,
		TAPAS_DR_VIEWER_CPP_STICKERS_SQUARE=7044,
		TAPAS_DR_VIEWER_CPP_TSHIRT=7046,
		TAPAS_DR_VIEWER_CPP_BANNER=7048,
		TAPAS_DR_VIEWER_CPP_STICKERS_ROUND=7050,


		/* Unload Manager - Image Processing */
		// Tours on unload manager all three tabs
		TAPAS_BACKUP_TAB=10580,
		/// <summary>
		/// Tab codes are not declared in numeric order. BACKUP takes 10580, after PROJECTS at
		/// 10550.
		/// </summary>
		TAPAS_MY_IMAGES_TAB=10510,
		TAPAS_EDIT_TAB=10520,
		TAPAS_INSTANT_SHARE_TAB=10530,
		TAPAS_MEMORIES_DISC_TAB=10540,
		TAPAS_PROJECTS_TAB=10550,

        /// <summary>
        /// Edit tab codes continue in steps of two from 10582 to 10594.
        /// </summary>
        TAPAS_UT_TRAY_RESIZE_ALL=10582, // for all images in image tray
		TAPAS_UT_EDITTAB_RESIZE=10584, // for the one image in the edit tab
		TAPAS_UT_EDITTAB_SAVE=10586,
		TAPAS_UT_EDITTAB_SAVEAS=10588,
        /// <summary>
        /// The video save codes use 7052 and 7054, which follow the image editor range and are
        /// apart from the other edit tab codes.
        /// </summary>
        TAPAS_UT_EDITTAB_SAVE_VIDEO = 7052,
        TAPAS_UT_EDITTAB_SAVE_VIDEO_FRAME = 7054,
		TAPAS_UT_CATALOGING_OPENING_DIALOG=10590, // This transaction is called when you do anything with the Cataloging dialog
												// after it has closed, for example, print or email a saved file
		TAPAS_UT_HOW_DO_I_START_DIALOG=10592, // This transaction is called when you've done something with the HowDoI panel after it's been closed
		/// <summary>
		/// 10596 for the view tab is declared at the end of the enum.
		/// </summary>
		TAPAS_UT_IMAGE_VAULT=10594, // This transaction is called when you've double clicked anywhere in the Image Vault
		// Scan transactions
		TAPAS_UT_SCAN_HP_SCANNING_DIALOG=8505,
		TAPAS_UT_SCAN_BUTTON_SETTINGS_DIALOG=8510,
		TAPAS_UT_SCAN_LOAD_PAPER_DIALOG=8515,
		TAPAS_UT_SCAN_EDITABLE_TEXT_SETTINGS_DIALOG=8520,
		TAPAS_TR_SCAN_INITIALIZATION_FAILED=8555,
		// Import tab transactions
		TAPAS_UT_UNLOAD_TRANSFER_SETTINGS_DIALOG=8010,
		TAPAS_UT_UNLOAD_TRANSFERRING_FILES_MESSAGE=8020,
		TAPAS_UT_UNLOAD_TRANSFER_IMAGES_DIALOG=8030,
		TAPAS_UT_UNLOAD_IMAGE_ACTIONS_MESSAGE=8040,
		TAPAS_TR_UNLOAD_DEVICE_NOT_FOUND_MESSAGE=8050,
		TAPAS_UT_UNLOAD_DEVICE_SELECTION_DIALOG=8060, // This transaction is called when you've selected a different device as a source
		TAPAS_UT_UNLOAD_ADJUST_SEQUENCEIMAGES_DIALOG=8070, // This transaction is called if File-->Adjust Sequence Images is called
		TAPAS_UT_UNLOAD_ADJUST_CAMERA_DATE_DIALOG=8080, // this transaction is called when File-->Adjust Camera Dialog is called
		// Gallery Print
		TAPAS_UT_GALLERY_PRINT=10560,
		/// <summary>
		/// UT codes are transactions and TR codes are failure transactions for the same feature.
		/// </summary>
		TAPAS_TR_GALLERY_PRINT=10570, // this is called when Gallery print blows up
		// Manage Docs transactions
		TAPAS_UT_MANAGE_DOCUMENTS=8705,
		TAPAS_UT_MANAGE_DOCUMENTS_PRINT=8710,
		TAPAS_TR_MANAGE_DOCUMENTS=8715, // this is fired when ManageDoc transaction blows up
		// These are tips in the footer for the image tab
		TAPAS_TIP_VIEW_BROWSE_CATALOG=3000,
		/// <summary>
		/// Footer tip values step by two from 3000, but ALBUMS takes 3014 after SELECTION_TRAY's
		/// 3012 is skipped in order.
		/// </summary>
		TAPAS_TIP_VIEW_BROWSE_FOLDERS=3002,
		TAPAS_TIP_VIEW_BROWSE_ALBUMS=3014,
		TAPAS_TIP_VIEW_BROWSE_RECENTLY=3006,
		TAPAS_TIP_VIEW_SEARCH_DATE=3008,
		TAPAS_TIP_VIEW_SEARCH_KEYWORD=3010,
		TAPAS_TIP_SELECTION_TRAY=3012,
		TAPAS_TIP_EDIT_BASIC_CROP=3024,
		TAPAS_TIP_EDIT_BASIC_RESIZE=3026,
		// How Do I flavor of SmallBigTrouble
		TAPAS_HOW_DO_I=450,
		// Unload - keyword dialog
		TAPAS_UT_UNLOAD_ADD_KEYWORDS_DIALOG=8002,
		// new View tool for visual perception of picture collection in latest UM 8.5
		TAPAS_VIEW_IMAGES_TAB=10596,
		// Help topics opened from the print tab, its tips and the document print page
		Help_Tapas_GHO_PRINTS_1_UP=10644,
		TAPAS_Q_QUALITY=10646,
		PageContentHelpEvent=10648,

        #endregion
	}
}
